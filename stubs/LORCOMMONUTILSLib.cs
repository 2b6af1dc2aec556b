// Replacement for the common path library: answers the sequences folder, <My Documents>/ZenriVel/Sequences.
using System;
using System.IO;

namespace LORCOMMONUTILSLib
{
    public enum enumLORPathID
    {
        LOR_PATH_ID_SEQUENCES
    }

    public class LORPath
    {
        public string this[enumLORPathID id]
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ZenriVel", "Sequences"); }
        }
    }
}
