// Replacement for the ESCPOS library (not served here): the commands and enums the printing code calls,
// as the bytes of the public ESC/POS command set of receipt printers. An enum value is the parameter
// byte of its command. Text goes out in code page 437; Print sends "host:port" over TCP and writes
// anything else to that path (a file or a shared printer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using ESCPOS.Utils;

namespace ESCPOS
{
    public enum Font { FontA = 0 }
    public enum CharSizeWidth { One = 0x00 }
    public enum CharSizeHeight { One = 0x00, Two = 0x01 }
    public enum Justification { Left = 0, Center = 1, Right = 2 }
    public enum OnOff { Off = 0, On = 1 }
    [Flags] public enum PrintMode { FontA = 0, EmphasizedMode = 8, DoubleHeight = 16, DoubleWidth = 32 }
    public enum BarCodeType { EAN13 = 67 }
    public enum BarcodeWidth { Normal = 3 }
    public enum QRCodeModel { Model1 = 49 }
    public enum QRCodeCorrection { LOW = 48 }
    public enum QRCodeSize { Size04 = 4 }
    /// <summary>
    /// These enums have no members in this stub, so their commands can only be given a cast number,
    /// while the ESCPOS library names the options of each.
    /// </summary>
    public enum UnderlineMode { }
    public enum LineSpacing { }
    public enum CharSet { }
    public enum Direction { }
    public enum ClockwiseDirection { }
    public enum HRIPosition { }
    public enum CodeTable { }

    public static class Commands
    {
        private const byte ESC = 0x1B, GS = 0x1D;

        public static byte[] InitializePrinter => new byte[] { ESC, (byte)'@' };
        public static byte[] LF => new byte[] { 0x0A };
        public static byte[] OpenDrawer => new byte[] { ESC, (byte)'p', 0, 25, 250 };
        public static byte[] PaperCut => new byte[] { GS, (byte)'V', 1 };
        public static byte[] FullPaperCut => new byte[] { GS, (byte)'V', 0 };
        public static byte[] EmphasisON => new byte[] { ESC, (byte)'E', 1 };
        public static byte[] EmphasisOFF => new byte[] { ESC, (byte)'E', 0 };

        public static byte[] SelectPrintMode(PrintMode mode) => new byte[] { ESC, (byte)'!', (byte)mode };
        public static byte[] SelectUnderlineMode(UnderlineMode mode) => new byte[] { ESC, (byte)'-', (byte)mode };
        public static byte[] SelectLineSpacing(LineSpacing spacing) => new byte[] { ESC, (byte)'3', (byte)spacing };
        public static byte[] DoubleStrike(OnOff @switch) => new byte[] { ESC, (byte)'G', (byte)@switch };
        public static byte[] SelectCharacterFont(Font font) => new byte[] { ESC, (byte)'M', (byte)font };
        public static byte[] SelectInternationalCharacterSet(CharSet charSet) => new byte[] { ESC, (byte)'R', (byte)charSet };
        public static byte[] SelectPrintDirection(Direction direction) => new byte[] { ESC, (byte)'T', (byte)direction };
        public static byte[] Turn90Degrees(ClockwiseDirection direction) => new byte[] { ESC, (byte)'V', (byte)direction };
        public static byte[] SelectCharSize(CharSizeWidth width, CharSizeHeight height) => new byte[] { GS, (byte)'!', (byte)((int)width | (int)height) };
        public static byte[] SelectHRIPosition(HRIPosition position) => new byte[] { GS, (byte)'H', (byte)position };
        public static byte[] SelectCharSizeWidth(CharSizeWidth width) => new byte[] { GS, (byte)'!', (byte)width };
        public static byte[] UpsideDown(OnOff @switch) => new byte[] { ESC, (byte)'{', (byte)@switch };
        public static byte[] SelectCodeTable(CodeTable codeTable) => new byte[] { ESC, (byte)'t', (byte)codeTable };
        public static byte[] SelectJustification(Justification justification) => new byte[] { ESC, (byte)'a', (byte)justification };

        /// <summary>
        /// GS h (height), GS w (module width), then GS k with the code's length and digits.
        /// </summary>
        public static byte[] PrintBarCode(BarCodeType type, string code, int heightInDots, BarcodeWidth width)
        {
            return new byte[] { GS, (byte)'h', (byte)heightInDots, GS, (byte)'w', (byte)width, GS, (byte)'k', (byte)type, (byte)code.Length }
                .Add(code);
        }

        /// <summary>
        /// The GS ( k sequence: model, module size, error correction, store the data, print it.
        /// </summary>
        public static byte[] PrintQRCode(string content, QRCodeModel model, QRCodeCorrection correction, QRCodeSize size)
        {
            var data = Utils.Utils.ToBytes(content);
            int length = data.Length + 3;
            return new byte[] { GS, (byte)'(', (byte)'k', 4, 0, 49, 65, (byte)model, 0 }
                .Add(new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 67, (byte)size })
                .Add(new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 69, (byte)correction })
                .Add(new byte[] { GS, (byte)'(', (byte)'k', (byte)(length % 256), (byte)(length / 256), 49, 80, 48 }, data)
                .Add(new byte[] { GS, (byte)'(', (byte)'k', 3, 0, 49, 81, 48 });
        }

        public static void Print(this byte[] data, string printerAddress)
        {
            var parts = printerAddress.Split(':');
            if (parts.Length == 2 && int.TryParse(parts[1], out int port))
            {
                using (var client = new TcpClient(parts[0], port))
                using (var stream = client.GetStream())
                    stream.Write(data, 0, data.Length);
            }
            else
            {
                File.WriteAllBytes(printerAddress, data);
            }
        }
    }
}

namespace ESCPOS.Utils
{
    public static class Utils
    {
        private static readonly Encoding _encoding = Encoding.GetEncoding(437);

        public static byte[] ToBytes(string text) => _encoding.GetBytes(text);

        /// <summary>
        /// Appends byte arrays and text (as its bytes) to the data.
        /// </summary>
        public static byte[] Add(this byte[] data, params object[] items)
        {
            var result = new List<byte>(data);
            foreach (var item in items)
                result.AddRange(item as byte[] ?? ToBytes(item.ToString()));
            return result.ToArray();
        }
    }
}
