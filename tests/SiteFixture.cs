/*
 * Gives each test class one running site and one browser. It asks the OS for a free port, starts
 * serve.sh with PORT set, and polls the page once a second until it answers. It then opens
 * headless Chromium through chromedriver. Dispose quits the browser first, then stops the server
 * with SIGTERM and waits up to 30 seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OpenQA.Selenium.Chrome;

/// <summary>
/// Starts the README's start command (serve.sh) on a free port and a headless Chromium; stops both at the end.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    readonly Process prcServe;
    public readonly string strBaseUrl;
    public readonly ChromeDriver Driver;

    public SiteFixture()
    {
        // Port 0 lets the OS choose a free port. The listener is stopped so that the server can
        // bind that port.
        TcpListener tcpFree = new TcpListener(IPAddress.Loopback, 0);
        tcpFree.Start();
        int iPort = ((IPEndPoint)tcpFree.LocalEndpoint).Port;
        tcpFree.Stop();
        strBaseUrl = "http://127.0.0.1:" + iPort + "/Default.aspx";

        ProcessStartInfo psiServe = new ProcessStartInfo("bash", "serve.sh") { UseShellExecute = false };
        // Four levels up from the test output folder is the folder that holds serve.sh.
        psiServe.WorkingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        psiServe.EnvironmentVariables["PORT"] = iPort.ToString();
        prcServe = Process.Start(psiServe);
        for (DateTime dtEnd = DateTime.Now.AddMinutes(4); ; Thread.Sleep(1000))
        {
            // A WebException is swallowed only before the four-minute deadline and while serve.sh
            // is still running; otherwise it propagates and the fixture fails.
            try
            {
                new WebClient().DownloadString(strBaseUrl);
                break;
            }
            catch (WebException) when (DateTime.Now < dtEnd && !prcServe.HasExited)
            {
            }
        }

        ChromeOptions options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
        options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking",
            "--disable-component-update", "--disable-sync", "--no-first-run");
        // Both the browser and chromedriver are taken from /usr/bin.
        Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
    }

    public void Dispose()
    {
        Driver.Quit();
        //serve.sh traps SIGTERM and stops its fastcgi server and nginx; Process.Kill would send SIGKILL.
        Process.Start("kill", "-TERM " + prcServe.Id).WaitForExit();
        prcServe.WaitForExit(30000);
    }
}
