/*
 * Serializable snapshot of a game in progress: level, score, lives, a double for the shuttle,
 * bullets, enemy data, a boss flag and a format version.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace VesmírnáBitva
{
    [Serializable]
    public class UloženáHra
    {
        public byte Úroveň { get; set; }
        public int Body { get; set; }
        public int Životy { get; set; }
        public double Raketoplán { get; set; }
        public List<KeyValuePair<bool, Point>> Střely { get; set; }
        public List<byte> Nepřátelé { get; set; }
        public Dictionary<Point, KeyValuePair<byte, byte>> ZobrazeníNepřátelé { get; set; }
        public bool Boss { get; set; }
        public Version Verze { get; set; }

        public UloženáHra(byte úroveň, int body, int životy, double raketoplán, object střely, object nepřátelé, object zobrazeníNepřátelé, bool boss)
        {
            Úroveň = úroveň;
            Body = body;
            Životy = životy;
            Raketoplán = raketoplán;
            // The collections arrive as object and are cast with as, so an argument of any other
            // type leaves that property null.
            Střely = střely as List<KeyValuePair<bool, Point>>;
            Nepřátelé = nepřátelé as List<byte>;
            ZobrazeníNepřátelé = zobrazeníNepřátelé as Dictionary<Point, KeyValuePair<byte, byte>>;
            Boss = boss;
            // Every new snapshot is stamped with version 1.1.
            Verze = new Version(1,1);
        }
    }
}
