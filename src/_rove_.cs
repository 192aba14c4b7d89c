/*
 * Immutable level description holding a boss flag, a řídkost byte and an array of enemy bytes.
 */
using System.Xml.Serialization;
using System.Windows.Threading;
using System.Windows;
using VesmírnáBitva.Objekty;

namespace VesmírnáBitva
{
    public class Úroveň
    {
        bool boss;
        byte řídkost;
        byte[] nepřátelé;

        public Úroveň(bool boss, byte řídkost, byte[] nepřátelé)
        {
            this.boss = boss;
            this.řídkost = řídkost;
            // The array is stored by reference, so later changes by the caller show through
            // Nepřátelé.
            this.nepřátelé = nepřátelé;
        }

        public bool Boss
        {
            get { return boss; }
        }
        public byte Řídkost
        {
            get { return řídkost; }
        }
        public byte[] Nepřátelé
        {
            get { return nepřátelé; }
        }
    }
}
