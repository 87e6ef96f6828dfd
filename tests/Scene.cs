using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens the example's first scene on a platform, with ReYun's reports sent through a proxy on a closed port of
// this machine, and gives back what the stand-ins print.
public static class Scene {

    public static StringWriter Load(RuntimePlatform platform)
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        SendReportsTo(closed);
        closed.Stop();
        var output = new StringWriter();
        Console.SetOut(output);
        Application.platform = platform;
        SceneManager.LoadScene(Program.FirstScene());
        return output;
    }

    // Makes the receiver on this machine the proxy through which ReYun's reports go.
    public static void SendReportsTo(TcpListener receiver)
    {
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)receiver.LocalEndpoint).Port);
    }
}
