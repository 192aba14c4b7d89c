/*
 * Checks that a UloženáHra survives a BinaryFormatter round trip through a MemoryStream. Every
 * constructor argument, from the bullets and queued colours to the position-keyed ships and the
 * Boss flag, must read back equal, and Verze must come back as 1.1 even though no version is
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Xunit;

namespace VesmírnáBitva.Testy
{
    public class UloženáHraTesty
    {
        [Fact]
        public void UloženáHraSeVrátíCeláZBinárníhoZápisu()
        {
            List<KeyValuePair<bool, Point>> střely = new List<KeyValuePair<bool, Point>>
            {
                new KeyValuePair<bool, Point>(true, new Point(100, 400)),
                new KeyValuePair<bool, Point>(false, new Point(250.5, 120))
            };
            List<byte> nepřátelé = new List<byte> { 3, 4, 4 };
            Dictionary<Point, KeyValuePair<byte, byte>> zobrazeníNepřátelé = new Dictionary<Point, KeyValuePair<byte, byte>>();
            zobrazeníNepřátelé[new Point(0, 0)] = new KeyValuePair<byte, byte>(3, 4);
            zobrazeníNepřátelé[new Point(300, 60)] = new KeyValuePair<byte, byte>(4, 1);
            UloženáHra uložená = new UloženáHra(2, 57, 2, 375, střely, nepřátelé, zobrazeníNepřátelé, true);

            MemoryStream zápis = new MemoryStream();
            new BinaryFormatter().Serialize(zápis, uložená);
            // Rewinding is needed because after Serialize the stream sits at its end, leaving
            // Deserialize nothing to read.
            zápis.Position = 0;
            UloženáHra načtená = (UloženáHra)new BinaryFormatter().Deserialize(zápis);

            Assert.Equal(2, načtená.Úroveň);
            Assert.Equal(57, načtená.Body);
            Assert.Equal(2, načtená.Životy);
            Assert.Equal(375, načtená.Raketoplán);
            // xUnit compares the collections element by element, so fractional coordinates such as
            // 250.5 must come back exactly.
            Assert.Equal(střely, načtená.Střely);
            Assert.Equal(nepřátelé, načtená.Nepřátelé);
            Assert.Equal(zobrazeníNepřátelé, načtená.ZobrazeníNepřátelé);
            Assert.True(načtená.Boss);
            Assert.Equal(new Version(1, 1), načtená.Verze);
        }
    }
}
