/*
 * Builds text commands for a label printer as plain strings; nothing here opens a connection or
 * sends data. download_format opens a named format with a CREATE line. The element builders
 * (barcode, ALPHA/TWOBYTE text, BOX, DIAG, HORZ, VERT, RFID tags) each return a block framed by
 * its keyword and STOP. printer_printlabel emits END, then EXECUTE and NORMAL lines naming a
 * format through the same filename parameter. Most blocks end at STOP with no trailing line break,
 * so whatever joins them must put CRLF between them.
 */
using System.Management; // need to added manually
using System.Net.Sockets;
using System.Windows.Forms;

namespace DRAMEDOR
{
    class dorrafen_data
    {
        static string CRLF = "\r\n";
        static byte[] CRLF_byte = new byte[] { 13, 10 };

        /// <summary>
        /// Takes no sign and always prefixes "~". The two-argument overload below lets the
        /// caller supply the prefix sign.
        /// </summary>
        public string download_format(string filename)
        {
            return "~CREATE;" + filename + ";X";
        }

        /// <summary>
        /// Same layout as the one-argument overload, with the caller's sign in place of "~"; sign
        /// "^" and filename "LBL" give "^CREATE;LBL;X".
        /// </summary>
        public string download_format(string sign, string filename)
        {
            return sign + "CREATE;" + filename + ";X";
        }

        /// <summary>
        /// One value fills both axes: printer_dpi(300) returns "SCALE;DOT;300;300".
        /// </summary>
        public string printer_dpi(int dpi)
        {
            return "SCALE;DOT;" + dpi + ";" + dpi;
        }

        /// <summary>
        /// The parameter line puts y before x, and the data is wrapped in asterisks, so text "123"
        /// becomes "*123*".
        /// </summary>
        public string printer_barcode(string type, string ratio, string height, int y, int x, string text)
        {
            return "BARCODE" + CRLF
                + type + ";" + ratio + ";" + height + ";" + y + ";" + x + CRLF
                + "*" + text + "*" + CRLF
                + "STOP";
        }

        /// <summary>
        /// Identical to printer_barcode except for an extra PDF line before STOP.
        /// </summary>
        public string printer_barcode_humanredable(string type, string ratio, string height, int y, int x, string text)
        {
            return "BARCODE" + CRLF
                + type + ";" + ratio + ";" + height + ";" + y + ";" + x + CRLF
                + "*" + text + "*" + CRLF
                + "PDF" + CRLF
                + "STOP";
        }

        /// <summary>
        /// printer_font(10, 20, 12, 12, "AB") yields "ALPHA", "10;20;12;12;*AB*" and "STOP" on
        /// three lines, y first then x.
        /// </summary>
        public string printer_font(int y, int x, int font_width, int font_height, string text)
        {
            return "ALPHA" + CRLF
                + y + ";" + x + ";" + font_width + ";" + font_height + ";*" + text + "*" + CRLF
                + "STOP";
        }

        public string printer_font_twobyte(int y, int x, int font_width, int font_height, string text)
        {
            return "TWOBYTE" + CRLF
                + y + ";" + x + ";" + font_width + ";" + font_height + ";*" + text + "*" + CRLF
                + "STOP";
        }

        /// <summary>
        /// BOX, DIAG, HORZ and VERT share one layout: thickness, then x1;y1;x2;y2, with x before y,
        /// unlike the text and barcode blocks.
        /// </summary>
        public string printer_box(int thickness, int x1, int y1, int x2, int y2)
        {
            return "BOX" + CRLF
                + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF
                + "STOP";
        }

        public string printer_diagonal(int thickness, int x1, int y1, int x2, int y2)
        {
            return "DIAG" + CRLF
                + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF
                + "STOP";
        }

        public string printer_horizontal(int thickness, int x1, int y1, int x2, int y2)
        {
            return "HORZ" + CRLF
                + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF
                + "STOP";
        }

        public string printer_vertical(int thickness, int x1, int y1, int x2, int y2)
        {
            return "VERT" + CRLF
                + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF
                + "STOP";
        }

        /// <summary>
        /// Starts with END, so it goes after the element blocks; filename "LBL" and quantity 2 give
        /// "END", "~EXECUTE;LBL;2" and "~NORMAL".
        /// </summary>
        public string printer_printlabel(string filename, int quantity)
        {
            return "END" + CRLF
                + "~EXECUTE;" + filename + ";" + quantity + CRLF
                + "~NORMAL";
        }

        /// <summary>
        /// The caller's sign replaces "~" on both the EXECUTE and NORMAL lines.
        /// </summary>
        public string printer_printlabel(string sign, string filename, int quantity)
        {
            return "END" + CRLF
                + sign + "EXECUTE;" + filename + ";" + quantity + CRLF
                + sign + "NORMAL";
        }

        public string printer_write_rfid(int length, string membank, string type, string text)
        {
            string define = "RFWTAG;" + length + ";" + membank + CRLF;
            string data = length + ";" + type + ";*" + text + "*" + CRLF
                + "STOP";

            return define + data;
        }

        /// <summary>
        /// The LOCK argument follows the literal "LOCK" with no separator, and format comes before
        /// length and membank; the data part matches printer_write_rfid.
        /// </summary>
        public string printer_write_rfid_lock(string LOCK, string format, int length, string membank, string type, string text)
        {
            string define = "RFWTAG;LOCK" + LOCK + ";" + format + ";" + length + ";" + membank + CRLF;
            string data = length + ";" + type + ";*" + text + "*" + CRLF
                + "STOP";
            return define + data;
        }

        /// <summary>
        /// Three parts: an RFRTAG line, a DF1 field of the given length and type closed by STOP and
        /// CRLF, then a VERIFY line on DF1; the result ends with a lone "*" after that line's CRLF.
        /// </summary>
        public string printer_read_rfid(int length, string membank, string type, string text)
        {
            string step1 = "RFRTAG;" + length + ";" + membank + CRLF;

            string step2 = (length + ";DF1;") + type + CRLF +
            "STOP" + CRLF;

            string step3 = "VERIFY;" + "DF1;" + type + ";*#DF1 = *;*" + CRLF + "*";

            return step1 + step2 + step3;
        }

        public string printer_read_rfid_lock(string LOCK, string format, int length, string membank, string type, string text)
        {
            string step1 = "RFRTAG;LOCK" + LOCK + ";" + format + ";" + length + ";" + membank + CRLF;

            string step2 = (length + ";DF1;") + type + CRLF +
            "STOP" + CRLF;

            string step3 = "VERIFY;" + "DF1;" + type + ";*#DF1 = *;*" + CRLF + "*";

            return step1 + step2 + step3;
        }

        /// <summary>
        /// Joins the printer_write_rfid block to the printer_read_rfid steps; the CRLF after data
        /// is needed because data ends at STOP with no line break.
        /// </summary>
        public string printer_write_rfid_checked(int length, string membank, string type, string text)
        {
            string define = "RFWTAG;" + length + ";" + membank + CRLF;
            string data = length + ";" + type + ";*" + text + "*" + CRLF
                + "STOP";

            string step1 = "RFRTAG;" + length + ";" + membank + CRLF;

            string step2 = (length  + ";DF1;") + type + CRLF +
            "STOP" + CRLF;

            string step3 = "VERIFY;" + "DF1;" + type + ";*#DF1 = *;*" + CRLF + "*";

            return define + data + CRLF + step1 + step2 + step3;
        }

        /// <summary>
        /// Both the RFWTAG and RFRTAG lines carry the same LOCK and format values.
        /// </summary>
        public string printer_write_rfid_checked_lock(string LOCK, string format, int length, string membank, string type, string text)
        {
            string define = "RFWTAG;LOCK" + LOCK + ";" + format + ";" + length + ";" + membank + CRLF;
            string data = length + ";" + type + ";*" + text + "*" + CRLF
                + "STOP";


            string step1 = "RFRTAG;LOCK" + LOCK + ";" + format + ";" + length + ";" + membank + CRLF;

            string step2 = (length + ";DF1;") + type + CRLF +
            "STOP" + CRLF;

            string step3 = "VERIFY;" + "DF1;" + type + ";*#DF1 = *;*" + CRLF + "*";

            return define + data + CRLF + step1 + step2 + step3;
        }
    }
}
