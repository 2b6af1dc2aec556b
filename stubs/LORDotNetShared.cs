// Stand-in for the client of the control panel that drives the lights. There is no control panel
// here: while Enabled, Send keeps the last colours sent for each prop, and the connection never fails.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LORDotNetShared
{
    public static class CommClient
    {
        public static string AppIdentity { get; set; }
        public static bool Enabled { get; set; }
#pragma warning disable 67 // never raised: this stand-in has no connection to lose
        public static event EventHandler ConnectionFailure;
#pragma warning restore 67

        public static readonly Dictionary<string, Color[]> LastSent = new Dictionary<string, Color[]>();

        public static void Send(string propName, Color[] colors)
        {
            if (!Enabled)
                return;
            lock (LastSent)
                LastSent[propName] = colors;
        }
    }
}
