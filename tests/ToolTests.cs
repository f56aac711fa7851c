/*
 * Exercises Form1's code-table, encoding, encryption, clipboard and font-library buttons through
 * Ui, and checks the text boxes, message boxes and files each button leaves behind. Each test gets
 * a fresh instance. Its constructor makes a unique temp folder and sets it as the current
 * directory, and Dispose restores the old directory and deletes the folder. The font tests also
 * write into the fixed Fonts folder and read their results from the parent of the temp folder, so
 * the files WriteFonts makes there are the ones the buttons work with.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication1.Tests
{
    public class ToolTests : IDisposable
    {
        /// <summary>
        /// Absolute folder that the font tests create and fill; Dispose does not remove it, so its
        /// files stay between runs.
        /// </summary>
        const string Fonts = @"E:\fontuser\Documents\所有字库\";
        /// <summary>
        /// Code page 936 turns each test character into its two-byte code, and the expected glyph
        /// number is worked out from that code.
        /// </summary>
        static readonly Encoding Gbk = Encoding.GetEncoding(936);
        /// <summary>
        /// Saved so that Dispose can put the process's current directory back.
        /// </summary>
        readonly string home = Environment.CurrentDirectory;
        /// <summary>
        /// A new GUID for each instance gives each test its own folder; relative paths such as
        /// ..\12.bin then land in the temp folder one level up.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "wa1-tools-" + Guid.NewGuid().ToString("N"));

        public ToolTests()
        {
            Directory.CreateDirectory(dir);
            // Switched so that files the form writes by relative path end up inside this test's
            // folder or its parent.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = home;
            // The recursive delete removes whatever the form wrote inside the folder; files
            // written to the parent remain.
            Directory.Delete(dir, true);
        }

        static string Text(Ui ui, string name) => ui.Get<TextBox>(name).Text;

        /// <summary>Sets the row a code-table button lists next, as that many clicks would.</summary>
        static void Set(Ui ui, string field, byte value) =>
            typeof(Form1).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ui.Form, value);

        [Fact]
        public void CodeTables_ListCodesIntoTheSendBox()
        {
            using (var ui = new Ui())
            {
                ui.Click("btCP");
                // Eight rows cover 0x80–0xFF, sixteen bytes each, so row 0 reads "80 81 … 8F
                // 0a\r\n".
                var rows = Enumerable.Range(0, 8).Select(r => string.Concat(Enumerable.Range(0x80 + r * 16, 16).Select(b => b.ToString("X2") + " ")) + "0a\r\n");
                Assert.Equal(string.Concat(rows), Text(ui, "tbSend"));

                // Each click lists the 94 codes A1–FE under one high byte, then moves the high
                // byte on by one.
                ui.Click("button6");
                Assert.Equal(string.Concat(Enumerable.Range(0xA1, 94).Select(t => "A1" + t.ToString("X2") + " ")) + "0a\r\n", Text(ui, "tbSend"));
                ui.Click("button6");
                Assert.StartsWith("A2A1 A2A2 ", Text(ui, "tbSend"));
                // Forcing the high byte to FD tests the end of the range: FD is listed, and the
                // click after it starts again at A1.
                Set(ui, "bH", (byte)0xFD);
                ui.Click("button6");
                Assert.StartsWith("FDA1 ", Text(ui, "tbSend"));
                ui.Click("button6");
                Assert.StartsWith("A1A1 ", Text(ui, "tbSend"));

                // Rows come in halves here: the first click for a high byte lists 40–9F (96
                // codes), the second lists A0–FF, and the third moves to the next high byte.
                ui.Click("button11");
                Assert.Equal(string.Concat(Enumerable.Range(0x40, 96).Select(t => "81" + t.ToString("X2") + " ")) + "0a\r\n", Text(ui, "tbSend"));
                ui.Click("button11");
                Assert.StartsWith("81A0 81A1 ", Text(ui, "tbSend"));
                Assert.EndsWith("81FF 0a\r\n", Text(ui, "tbSend"));
                ui.Click("button11");
                Assert.StartsWith("8240 ", Text(ui, "tbSend"));
                // Forcing the high byte keeps the half already reached, so 84 starts at A0; the
                // click after that is expected to give 8740.
                Set(ui, "JISbH", (byte)0x84);
                ui.Click("button11");
                Assert.StartsWith("84A0 ", Text(ui, "tbSend"));
                ui.Click("button11");
                Assert.StartsWith("8740 ", Text(ui, "tbSend"));

                // 0x20–0xFF is 224 bytes listed four to a line, which makes 56 lines, each
                // followed by a 1d 42 separator line; the 1d 4c header and the first separator
                // bring the total to 2 + 112 lines.
                ui.Click("button13");
                var ascii = Text(ui, "tbSend");
                Assert.StartsWith("1d 4c f0 00\r\n1d 42 01 20 1d 42 00\r\n20 21 22 23 0a\r\n1d 42 01 20 1d 42 00\r\n24 25 26 27 0a\r\n", ascii);
                Assert.EndsWith("fc fd fe ff 0a\r\n1d 42 01 20 1d 42 00\r\n", ascii);
                Assert.Equal(2 + 56 * 2, ascii.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }

        [Fact]
        public void JapaneseAndKoreanToCodes()
        {
            using (var ui = new Ui())
            {
                ui.Click("btJISGBK");
                Assert.StartsWith("8100 8101 ", Text(ui, "tbSend"));
                // Codes below 0x40 are listed too, and a literal 0d0a is written into the send
                // text just before 8140.
                Assert.Contains("813F 0d0a8140 8141 8142 8143 8144 ", Text(ui, "tbSend"));
                Assert.Contains("\u3000、。，．", Text(ui, "tbRecASCII"));
                // Split returns one more piece than there are breaks, so subtracting one counts
                // four line breaks in the hex box.
                Assert.Equal(4, Text(ui, "tbRecHex").Split(new[] { "\r\n" }, StringSplitOptions.None).Length - 1);

                ui.Click("btEUCGBK");
                Assert.StartsWith("A1A0 A1A1 A1A2 A1A3 ", Text(ui, "tbSend"));
                Assert.Contains("\u3000、。·‥…", Text(ui, "tbRecASCII"));
                // The first listed code, A1A0, appears as 0000 in the hex box, while A1A1 onward
                // keep their codes.
                Assert.StartsWith("0000 A1A1 A1A2 A1A3 ", Text(ui, "tbRecHex"));
            }
        }

        [Fact]
        public void Encrypt_DesOfTheHexWithKey01To08AndBack()
        {
            using (var ui = new Ui())
            {
                ui.Type("tbSend", "01 02 03 04 05 06 07 08");
                ui.Click("btEncrypt");
                // Eight input bytes give sixteen encrypted bytes, written as spaced hex with a
                // trailing space; the hex box gets the input back after decryption.
                Assert.Equal("77 A7 D6 BC F5 79 62 B9 7F B2 FF 6B AE 7F 88 25 ", Text(ui, "tbRecASCII"));
                Assert.Equal("01 02 03 04 05 06 07 08 ", Text(ui, "tbRecHex"));
                // A single hex digit is not a valid byte list, so the button reports an error and
                // leaves the earlier result untouched.
                ui.Type("tbSend", "0");
                ui.Click("btEncrypt");
                Assert.Equal("输入数据格式错误", ui.WaitMessage());
                Assert.Equal("01 02 03 04 05 06 07 08 ", Text(ui, "tbRecHex"));
            }
        }

        [Fact]
        public void CopyAll_DropsUpToTheMarkerLineThenCopies()
        {
            using (var ui = new Ui())
            {
                var view = ui.Get<TextBox>("tbRecASCII");
                // The marker line is tried both after an earlier line and as the first line; in
                // both cases everything up to and including it is removed.
                foreach (var text in new[] { "boot\r\nxx inturrupt 5\r\nkeep1\r\nkeep2", "inturrupt 5\r\nkeep1\r\nkeep2" })
                {
                    view.Text = text;
                    // The clipboard is cleared first so that the check proves the button itself
                    // copied the text.
                    Clipboard.Clear();
                    ui.Click("button9");
                    Assert.Equal("keep1\r\nkeep2", view.Text);
                    Assert.Equal("keep1\r\nkeep2", Clipboard.GetText());
                }
            }
        }

        [Fact]
        public void MakeFontLibrary_JoinsTheBinFilesAsTheTxtNameSays()
        {
            var folder = Fonts + @"抓取字库\REGO16x16";
            Directory.CreateDirectory(folder);
            // Six 32-byte blocks, with block k filled with the value k+1, so the first byte of
            // each block shows which input block it came from.
            var glyphs = Enumerable.Range(0, 6 * 32).Select(i => (byte)(i / 32 + 1)).ToArray();
            File.WriteAllBytes(Path.Combine(folder, "a.bin"), glyphs);
            var output = folder + @"\output.bin";
            // Writing 1000 zero bytes beforehand shows that the result replaces the old file
            // instead of being written over its start.
            File.WriteAllBytes(output, new byte[1000]);
            using (var ui = new Ui())
            {
                ui.Click("btMakeZiku");
                // With no txt file in the folder, the button stops with this message.
                Assert.Equal("未发现匹配txt文件", ui.WaitMessage());
                File.WriteAllText(Path.Combine(folder, "16x16x2x1x2.txt"), "");
                ui.Click("btMakeZiku");
                // The txt name gives width 16, height 16 and count 2, and len 64 equals two
                // 32-byte glyphs.
                Assert.Equal("width:16height:16count:2len:64", ui.WaitMessage());
                Assert.Equal("拷贝完成", ui.WaitMessage());
                // Takes the first byte of each 32-byte block of the output.
                var blocks = File.ReadAllBytes(output).Select((b, i) => new { b, i }).Where(x => x.i % 32 == 0).Select(x => x.b);
                Assert.Equal(128, File.ReadAllBytes(output).Length);
                // The output holds input blocks 1, 2, 4 and 5 in that order, leaves out blocks 3
                // and 6, and is 128 bytes in all.
                Assert.Equal(new byte[] { 1, 2, 4, 5 }, blocks);
            }
        }

        /// <summary>Font files whose every glyph's bytes hold its number and its byte index.</summary>
        static void WriteFonts()
        {
            Directory.CreateDirectory(Fonts);
            foreach (var size in new[] { 18, 72 })
            {
                var font = new byte[8000 * size];
                // Byte i holds its glyph number times 31 plus its index in the glyph, cut to a
                // byte; with size 18, byte 40 is glyph 2, index 4, so its value is 66.
                // Neighbouring glyphs therefore differ, and any wrong offset shows up.
                for (int i = 0; i < font.Length; i++) font[i] = (byte)(i / size * 31 + i % size);
                File.WriteAllBytes(Fonts + (size == 18 ? "GB18030(12X12)_压缩.bin" : "(0x200000)GB10830(24x24)_All.bin"), font);
            }
            // A 5000-byte 12.bin already sits in the parent, so the tests can check that it is
            // replaced by exactly the glyph bytes.
            File.WriteAllBytes(@"..\12.bin", new byte[5000]);
        }

        /// <summary>
        /// Builds the expected output by applying the same formula to the requested glyph numbers,
        /// in order and with repeats.
        /// </summary>
        static byte[] Glyphs(int size, params int[] numbers) =>
            numbers.SelectMany(n => Enumerable.Range(n * size, size).Select(i => (byte)(i / size * 31 + i % size))).ToArray();

        [Fact]
        public void ReadFontLibrary_WritesTheGlyphsOfTheFixedTextOnce()
        {
            WriteFonts();
            const string text = "系列农药残留快速检测仪示范样机制造单位";
            // Each number is (first byte − B0) × 94 + (second byte − A1); for example, B0 A1 gives
            // 0, and each step of the first byte adds 94.
            var numbers = text.Select(c => Gbk.GetBytes(c.ToString())).Select(b => (b[0] - 0xB0) * 94 + b[1] - 0xA1).ToArray();
            using (var ui = new Ui())
            {
                // No text is typed: the button works from its own fixed text, which it also puts
                // in the send box.
                ui.Click("button15");
                Assert.Equal("Search Done!!!!", ui.WaitMessage());
                Assert.Equal(text, Text(ui, "tbSend"));
                // Both files are compared whole, so the old 5000-byte 12.bin must be gone.
                Assert.Equal(Glyphs(18, numbers), File.ReadAllBytes(@"..\12.bin"));
                Assert.Equal(Glyphs(72, numbers), File.ReadAllBytes(@"..\24.bin"));
            }
        }

        [Fact]
        public void ToPicture_WritesTheGlyphsOfTheReceivedText()
        {
            WriteFonts();
            using (var ui = new Ui())
            {
                ui.Click("button18");
                // When the received box is empty, the button only reports this message.
                Assert.Equal("输入为空", ui.WaitMessage());
                // "A" yields no glyph, and 中 appears twice and is written both times.
                ui.Get<TextBox>("tbRecASCII").Text = "A中，中";
                ui.Click("button18");
                Assert.Equal("Search Done!!!!", ui.WaitMessage());
                // The received box is emptied once the glyphs are written.
                Assert.Equal("", Text(ui, "tbRecASCII"));
                // 中 is D6 D0, which gives 38 × 94 + 47 = 3619; the full-width comma A3 AC gives
                // 6768 + 2 × 94 + 11 = 6967.
                int zhong = (0xD6 - 0xB0) * 94 + 0xD0 - 0xA1, comma = 6768 + (0xA3 - 0xA1) * 94 + 0xAC - 0xA1;
                Assert.Equal(Glyphs(18, zhong, comma, zhong), File.ReadAllBytes(@"..\12.bin"));
                Assert.Equal(Glyphs(72, zhong, comma, zhong), File.ReadAllBytes(@"..\24.bin"));
                // This second run has a single glyph, which checks that 12.bin is rewritten
                // instead of added to.
                ui.Get<TextBox>("tbRecASCII").Text = "中A";
                ui.Click("button18");
                Assert.Equal("Search Done!!!!", ui.WaitMessage());
                Assert.Equal(Glyphs(18, zhong), File.ReadAllBytes(@"..\12.bin"));
            }
        }
    }
}
