/*
 * Runs CardReaderService on one end of a socat pseudo-terminal pair while the test writes framed
 * swipes into the other end, checking that a card number arrives while reading and none after
 * StopReading.
 */
using ClassLibrary2.Services;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Xunit;

namespace WeightControl.Tests
{
    /// <summary>
    /// Runs on net10.0: a socat pty pair stands in for the reader's serial line.
    /// </summary>
    public class CardReaderServiceTests
    {
        [Fact]
        public void ReadsTheCardNumberUntilStopped()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string reader = Path.Combine(folder, "reader"), line = Path.Combine(folder, "line");
            using Process socat = Process.Start("socat", $"pty,raw,echo=0,link={reader} pty,raw,echo=0,link={line}");
            // socat makes the links after it starts, so the loop waits for both; the finally kills
            // socat even when an assertion fails.
            try
            {
                while (!File.Exists(reader) || !File.Exists(line)) Thread.Sleep(50);

                CardReaderService service = new CardReaderService(reader, 9600, Parity.None, 8, StopBits.One);
                BlockingCollection<string> cards = new BlockingCollection<string>();
                service.CardNumberArrivedEvent += cards.Add;
                service.StartReading();

                using FileStream device = new FileStream(line, FileMode.Open, FileAccess.Write);
                void Swipe(string number)
                {
                    // Each swipe is byte 1, the number, X and byte 2; the event must carry only
                    // the digits.
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes((char)1 + number + "X" + (char)2);
                    device.Write(bytes, 0, bytes.Length);
                    device.Flush();
                }

                Swipe("1234");
                Assert.True(cards.TryTake(out string card, TimeSpan.FromSeconds(5)));
                Assert.Equal("1234", card);

                service.StopReading();
                Swipe("5678");
                // Two seconds with no event is taken as proof that reading stopped.
                Assert.False(cards.TryTake(out card, TimeSpan.FromSeconds(2)));
            }
            finally
            {
                socat.Kill();
            }
        }
    }
}
