// Stand-in for the AppMetrica analytics service: nothing is sent; each event is written as a line
// and kept in a list.
using System;
using System.Collections.Generic;

public struct YandexAppMetricaConfig { }

public class AppMetrica {
    public static readonly AppMetrica Instance = new AppMetrica();
    public readonly List<string> events = new List<string>();

    public void ReportEvent(string message) {
        events.Add(message);
        Console.WriteLine("analytics: " + message);
    }
}
