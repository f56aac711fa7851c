/*
 * Calls the form's public members directly: DES/Base64 Encrypt and Decrypt, the TcpSendThread
 * helper that opens its own connection, and ReadEvent, which gets the byte count of each read.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace WindowsApplication1.Tests
{
    public class PublicCallTests
    {
        [Fact]
        public void EncryptDecrypt_DesBase64RoundTripsChinese()
        {
            using (var ui = new Ui())
            {
                // A fixed input and an 8-character key must give this exact ciphertext.
                Assert.Equal("mEoKIBa4Pn0=", ui.Form.Encrypt("ab", "12345678"));
                // The round trip must keep Chinese characters intact.
                Assert.Equal("中文ab", ui.Form.Decrypt(ui.Form.Encrypt("中文ab", "k3y-8chr"), "k3y-8chr"));
            }
        }

        [Fact]
        public void TcpSendThread_SendsOnItsOwnConnectionReloadsAndCloses()
        {
            var first = Path.GetTempFileName();
            var second = Path.GetTempFileName();
            File.WriteAllBytes(first, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(second, new byte[] { 9, 8, 7, 6 });
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                // Creating the sender opens a second connection to the same peer, which is index
                // 1.
                var sender = new Form1.TcpSendThread(first);
                ui.WaitFor(() => { lock (peer.Connections) return peer.Connections.Count == 2; });
                var own = peer.Connections[1];
                sender.sendData();
                own.WaitCount(ui, 3);
                // ReSetBytes loads the second file, and the next send appends its four bytes on
                // the same connection.
                sender.ReSetBytes(second);
                sender.sendData();
                own.WaitCount(ui, 7);
                Assert.Equal(new byte[] { 1, 2, 3, 9, 8, 7, 6 }, own.Bytes);
                Assert.Empty(peer.First.Bytes);
                // Close must end only the sender's connection and leave the form's main one open.
                sender.Close();
                ui.WaitFor(() => own.Closed, 2000, "the close");
                Assert.False(peer.First.Closed);
            }
            File.Delete(first);
            File.Delete(second);
        }

        [Fact]
        public void ReadEvent_GetsEachReadsByteCount()
        {
            using (var peer = new TcpPeer())
            using (var ui = new Ui())
            {
                ui.ConnectTcp(peer);
                int total = 0;
                // The handler adds each read's count. The five bytes may come in one read or
                // several, so only the total is checked.
                ui.Form.ReadEvent += count => total += count;
                peer.Write(new byte[] { 0x41, 0x42, 0x43, 0x44, 0x45 });
                ui.WaitFor(() => total == 5, 3000, "five bytes");
                Assert.Equal("5", ui.Get<System.Windows.Forms.Label>("lbReadCount").Text);
            }
        }
    }
}
