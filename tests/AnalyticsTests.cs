using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AnalyticsTests {

    [Fact]
    public void GameEventsReachEveryAnalytics()
    {
        // Scene.Load redirects the console, so output gathers every line printed from here on.
        var output = Scene.Load(RuntimePlatform.Android);
        TJGA.Event("shop_open");
        TJGA.PageBegin("shop");
        TJGA.PageEnd("shop");
        TJGA.StartLevel("level_1");
        TJGA.FinishLevel("level_1");
        TJGA.FailLevel("level_2", "timeout");
        // Each expected line is looked for anywhere in the output, so their order is not checked.
        // The ReYun line is only a prefix, since the stub's POST line goes on with the body.
        foreach (var line in new string[] {
            "com.tj.sdk.TJHolaAnalysis.Count(shop_open)", "Umeng.Analytics.Event shop_open", "TalkingDataGA.OnEvent shop_open",
            "WWW POST http://log.reyun.com/receive/rest/event", "Umeng.Analytics.PageBegin shop", "TDGAMission.OnBegin shop",
            "Umeng.Analytics.PageEnd shop", "TDGAMission.OnCompleted shop", "Umeng.GA.StartLevel level_1", "TDGAMission.OnBegin level_1",
            "Umeng.GA.FinishLevel level_1", "TDGAMission.OnCompleted level_1", "Umeng.GA.FailLevel level_2", "TDGAMission.OnFailed level_2 timeout" })
        {
            Assert.Contains(line, output.ToString());
        }
    }

    [Fact]
    public void AppsFlyerPurchaseEventReachesThePlatformsSide()
    {
        var output = Scene.Load(RuntimePlatform.Android);
        TJAppsFlyer.PurchaseEvent("gems", 6f);
        Assert.Contains("com.tj.sdk.TJAppsFlyer.PurchaseEvent(gems, 6)", output.ToString());
        output = Scene.Load(RuntimePlatform.IPhonePlayer);
        TJAppsFlyer.PurchaseEvent("gems", 6f);
        Assert.Contains("TJAppsFlyer_EventPurchase gems 6", output.ToString());
    }

    [Fact]
    public async Task ReYunPostsEventsThroughTheProxyAndLogsRefusals()
    {
        var output = Scene.Load(RuntimePlatform.Android);
        // Loading sends ReYun's loggedin report through the proxy on a closed port, so the refusal
        // message is already in the output.
        Assert.Contains("Connection refused", output.ToString());

        // Port 0 lets the system pick a free port, which SendReportsTo reads from LocalEndpoint.
        var receiver = new TcpListener(IPAddress.Loopback, 0);
        receiver.Start();
        Scene.SendReportsTo(receiver);
        // Receive is started on its own thread before Event, so a listener is already waiting to
        // accept the request Event sends.
        var received = Task.Run(() => Receive(receiver));
        TJReYunAPI.Event("shop_open");
        var request = await received;
        receiver.Stop();
        // Through a proxy the request line carries the absolute URL, so it names ReYun's address
        // although the connection reached the local listener.
        Assert.StartsWith("POST http://log.reyun.com/receive/rest/event HTTP/1.1", request[0]);
        var body = JsonDocument.Parse(request[1]).RootElement;
        Assert.Equal("example-reyun-appid", body.GetProperty("appid").GetString());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, body.GetProperty("who").GetString());
        Assert.Equal("shop_open", body.GetProperty("what").GetString());
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, body.GetProperty("context").GetProperty("deviceid").GetString());
        // received is the reply body that Receive sends back. The output must end with it and then
        // the WWW's Dispose line, so the reply is printed before the request is disposed.
        Assert.EndsWith("received\nWWW Dispose\n", output.ToString());

        SceneManager.UnloadScene();
        TJReYunAPI.Event("after_unload");
        // UnloadScene marks each component destroyed, and after it an event must leave no trace in
        // the output.
        Assert.DoesNotContain("after_unload", output.ToString());
    }

    // Takes one request as ReYun's server would, and gives back its first line and its body.
    static string[] Receive(TcpListener receiver)
    {
        // Accepts one connection and reads the request line and headers up to the blank line, then
        // exactly Content-Length more characters as the body.
        using (var client = receiver.AcceptTcpClient())
        {
            var reader = new StreamReader(client.GetStream());
            var first = reader.ReadLine();
            var length = 0;
            for (var line = first; line != ""; line = reader.ReadLine())
            {
                // Substring(15) drops the 15 characters of "Content-Length:", and int.Parse
                // accepts the space left before the number, so "Content-Length: 42" gives 42.
                if (line.StartsWith("Content-Length:")) length = int.Parse(line.Substring(15));
            }
            var body = new char[length];
            reader.ReadBlock(body, 0, length);
            // Content-Length 8 matches the eight characters of received, and Connection: close
            // ends the exchange.
            client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 8\r\nConnection: close\r\n\r\nreceived"));
            return new string[] { first, new string(body) };
        }
    }
}
