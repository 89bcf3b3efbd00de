/*
 * Each network test starts a loopback listener on a port the system picks and lets ethernet
 * connect to it. It accepts that connection as the receiving side, then reads everything that
 * arrived until the socket closes and compares it with the expected command text. Label is the one
 * expected text for both the socket path (J4) and the offline dorrafen_data builder (J8), so the
 * two are held to the same output.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAMEDOR.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Worked from J4: download_format("LBL") gives ~CREATE;LBL;X and printer_dpi(203) gives
        /// SCALE;DOT;203;203. Each element is a header line, its fields joined by semicolons with
        /// the data in asterisks, then STOP. printer_printlabel("LBL", 2) gives END, ~EXECUTE;LBL;2
        /// and ~NORMAL, and the human-readable barcode adds a PDF line before its STOP.
        /// </summary>
        const string Label =
            "~CREATE;LBL;X\r\n" +
            "SCALE;DOT;203;203\r\n" +
            "BARCODE\r\nC3/9;2;50;5;8\r\n*12345*\r\nSTOP\r\n" +
            "BARCODE\r\nC128B;1;40;9;8\r\n*AB*\r\nPDF\r\nSTOP\r\n" +
            "ALPHA\r\n1;2;3;4;*Hi*\r\nSTOP\r\n" +
            "TWOBYTE\r\n5;6;7;8;*Yo*\r\nSTOP\r\n" +
            "BOX\r\n1;2;3;4;5\r\nSTOP\r\n" +
            "DIAG\r\n2;3;4;5;6\r\nSTOP\r\n" +
            "HORZ\r\n3;4;5;6;7\r\nSTOP\r\n" +
            "VERT\r\n4;5;6;7;8\r\nSTOP\r\n" +
            "END\r\n~EXECUTE;LBL;2\r\n~NORMAL\r\n" +
            "^CREATE;LBL;X\r\n" +
            "END\r\n^EXECUTE;LBL;1\r\n^NORMAL\r\n";

        static TcpListener Listen()
        {
            // Port 0 lets the system choose a free port, so tests never depend on 9100 being free;
            // Port reads the chosen number back.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        static int Port(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>Reads what the printer side received until the SDK closes its socket.</summary>
        static string ReadAll(TcpClient client)
        {
            // CopyTo only returns at end of stream, so tests must call closeport before ReadAll;
            // the timeout makes a socket left open throw after 5 s instead of hanging.
            client.ReceiveTimeout = 5000;
            var text = new MemoryStream();
            client.GetStream().CopyTo(text);
            client.Close();
            return Encoding.ASCII.GetString(text.ToArray());
        }

        /// <summary>Gives the call's result, failing where it has not returned within 10 s.</summary>
        static string Within(Func<string> call)
        {
            // The call runs on another task so a blocking socket read cannot stall the runner; if
            // it takes over 10 s the assertion fails, and Result is only read after completion.
            var task = Task.Run(call);
            Assert.True(task.Wait(10000));
            return task.Result;
        }

        static TcpClient Open(ethernet printer, TcpListener listener)
        {
            // Connect first, then accept: the completed connection waits in the listener's
            // backlog, so AcceptTcpClient returns exactly the socket this openport made.
            Assert.True(printer.openport("127.0.0.1", Port(listener)));
            return listener.AcceptTcpClient();
        }

        [Fact]
        public void J1_OpenportIsTrueWhereThePrinterListensAndFalseElsewhere()
        {
            var printer = new ethernet();
            var listener = Listen();
            Assert.True(printer.openport("127.0.0.1", Port(listener)));
            printer.closeport();
            // The listener never accepts these, yet each connect succeeds because the backlog
            // completes the handshake; the timeout overload and closeport(0) are covered the same
            // way.
            Assert.True(printer.openport("127.0.0.1", Port(listener), 300));
            printer.closeport(0);
            Assert.True(printer.openport("127.0.0.1", Port(listener)));
            printer.closeethernetport();
            // The port is read while the listener still runs; after Stop nothing listens there, so
            // both openport forms must return false rather than throw.
            int closed = Port(listener);
            listener.Stop();
            Assert.False(printer.openport("127.0.0.1", closed));
            Assert.False(printer.openport("127.0.0.1", closed, 300));
        }

        [Fact]
        public void J2_SendcommandAddsCrLfAndNoCrLfSendsOnlyTheCommand()
        {
            var printer = new ethernet();
            var listener = Listen();
            var client = Open(printer, listener);
            printer.sendcommand("A");
            printer.sendcommand(Encoding.ASCII.GetBytes("B"));
            printer.sendcommandNOCRLF("C");
            printer.sendcommandNOCRLF(Encoding.ASCII.GetBytes("D"));
            printer.closeport();
            // Both sendcommand overloads append CR LF, both NOCRLF overloads append nothing, and
            // the bytes arrive in call order, giving A\r\nB\r\nCD.
            Assert.Equal("A\r\nB\r\nCD", ReadAll(client));
            listener.Stop();
        }

        [Fact]
        public void J3_EachNumberedPortReachesItsOwnConnection()
        {
            var printer = new ethernet();
            var listener = Listen();
            // The numbered forms report 1 for success and 0 for failure. Each number owns its own
            // socket, so the first accept pairs with 1 and the second with 2.
            Assert.Equal(1, printer.openport_mult(1, "127.0.0.1", Port(listener)));
            var first = listener.AcceptTcpClient();
            Assert.Equal(1, printer.openport_mult(2, "127.0.0.1", Port(listener), 200));
            var second = listener.AcceptTcpClient();
            // Sending on 2 before 1 shows that text is routed by number, not by the order in which
            // the connections were opened.
            Assert.Equal(1, printer.sendcommand_mult(2, Encoding.ASCII.GetBytes("TWO")));
            Assert.Equal(1, printer.sendcommand_mult(1, "ONE"));
            Assert.Equal(1, printer.closeport_mult(1, 0));
            Assert.Equal(1, printer.closeport_mult(2, 0));
            Assert.Equal("ONE\r\n", ReadAll(first));
            Assert.Equal("TWO\r\n", ReadAll(second));
            listener.Stop();

            // Numbers 0 and 6 are rejected: open, send and close each return 0 for them.
            Assert.Equal(0, printer.openport_mult(6, "127.0.0.1", 1));
            Assert.Equal(0, printer.openport_mult(0, "127.0.0.1", 1, 0));
            Assert.Equal(0, printer.sendcommand_mult(6, "X"));
            Assert.Equal(0, printer.sendcommand_mult(0, new byte[] { 1 }));
            Assert.Equal(0, printer.closeport_mult(6, 0));
        }

        [Fact]
        public void J4_LabelReachesThePrinterAsCommandText()
        {
            var printer = new ethernet();
            var listener = Listen();
            var client = Open(printer, listener);
            // Every builder call returns true after writing. Any change to a field order or
            // separator in ethernet must also be made in Label and in dorrafen_data, or J4 and J8
            // fail.
            Assert.True(printer.download_format("LBL"));
            Assert.True(printer.printer_dpi(203));
            Assert.True(printer.printer_barcode("C3/9", "2", "50", 5, 8, "12345"));
            Assert.True(printer.printer_barcode_humanreadable("C128B", "1", "40", 9, 8, "AB"));
            Assert.True(printer.printer_font(1, 2, 3, 4, "Hi"));
            Assert.True(printer.printer_font_twobyte(5, 6, 7, 8, "Yo"));
            Assert.True(printer.printer_box(1, 2, 3, 4, 5));
            Assert.True(printer.printer_diagonal(2, 3, 4, 5, 6));
            Assert.True(printer.printer_horizontal(3, 4, 5, 6, 7));
            Assert.True(printer.printer_vertical(4, 5, 6, 7, 8));
            Assert.True(printer.printer_printlabel("LBL", 2));
            // Passing "^" replaces the ~ prefix on CREATE, EXECUTE and NORMAL; with no fields in
            // between, END follows CREATE directly.
            Assert.True(printer.download_format("^", "LBL"));
            Assert.True(printer.printer_printlabel("^", "LBL", 1));
            printer.closeport();
            Assert.Equal(Label, ReadAll(client));
            listener.Stop();
        }

        [Fact]
        public void J5_RfidWriteArrivesAsBuilt()
        {
            var printer = new ethernet();
            var listener = Listen();
            var client = Open(printer, listener);
            // The three-argument form fills EPC in the tag command, where dorrafen_data's
            // four-argument form takes that name as an argument (J9).
            Assert.True(printer.printer_write_rfid(96, "H", "AB"));
            printer.closeport();
            Assert.Equal("RFWTAG;96;EPC\r\n96;H;*AB*\r\nSTOP\r\n", ReadAll(client));
            listener.Stop();
        }

        [Fact]
        public void J6_StatusReturnsTheReplyUpToEndAndMinusOneWithoutReply()
        {
            var printer = new ethernet();
            var listener = Listen();
            var client = Open(printer, listener);
            string text = new string('A', 1500) + "\r\nEND\r\n"; // longer than one receive
            var reply = Encoding.ASCII.GetBytes(text);
            client.GetStream().Write(reply, 0, reply.Length);
            // printer_status sends ~STATUS without CR LF and returns the whole reply through END
            // and CR LF, joined across several receives. The reply is already waiting because it
            // was written before the call.
            Assert.Equal(text, printer.printer_status());
            client.GetStream().Write(reply, 0, reply.Length);
            var clock = Stopwatch.StartNew();
            // With an argument, the call returns the same reply but only after at least that many
            // milliseconds, even though the data is ready at once.
            Assert.Equal(text, printer.printer_status(1300));
            Assert.True(clock.ElapsedMilliseconds >= 1300);
            printer.closeport();
            // The two status requests arrive back to back with no separator between them.
            Assert.Equal("~STATUS~STATUS\r\n", ReadAll(client));

            client = Open(printer, listener);
            // With nothing written back, both forms return -1 instead of blocking, and they still
            // return -1 after the other side shuts down sending and reads hit end of stream.
            Assert.Equal("-1", printer.printer_status());
            Assert.Equal("-1", Within(() => printer.printer_status(0)));
            client.Client.Shutdown(SocketShutdown.Send); // the printer closes its side
            Assert.Equal("-1", Within(printer.printer_status));
            Assert.Equal("-1", Within(() => printer.printer_status(0)));
            printer.closeport();
            client.Close();
            listener.Stop();
        }

        [Fact]
        public void J7_AboutOpensADialog()
        {
            int seen = 0;
            // A Forms timer only ticks while a message loop runs, which about() provides while its
            // dialog is open. Each tick records how many forms are open and closes them all, which
            // lets about() return.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                seen = Math.Max(seen, Application.OpenForms.Count);
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    Application.OpenForms[i].Close();
            };
            timer.Start();
            new ethernet().about();
            timer.Stop();
            // A nonzero count shows that a form was open during about().
            Assert.True(seen > 0);
        }

        [Fact]
        public void J8_OfflineLabelTextEqualsWhatEthernetSends()
        {
            var data = new dorrafen_data();
            // Joining with CR LF and adding a final one recreates the line ends that ethernet puts
            // after each command, so each dorrafen_data method returns its command text without
            // the last CR LF.
            string text = string.Join("\r\n",
                data.download_format("LBL"),
                data.printer_dpi(203),
                data.printer_barcode("C3/9", "2", "50", 5, 8, "12345"),
                data.printer_barcode_humanredable("C128B", "1", "40", 9, 8, "AB"),
                data.printer_font(1, 2, 3, 4, "Hi"),
                data.printer_font_twobyte(5, 6, 7, 8, "Yo"),
                data.printer_box(1, 2, 3, 4, 5),
                data.printer_diagonal(2, 3, 4, 5, 6),
                data.printer_horizontal(3, 4, 5, 6, 7),
                data.printer_vertical(4, 5, 6, 7, 8),
                data.printer_printlabel("LBL", 2),
                data.download_format("^", "LBL"),
                data.printer_printlabel("^", "LBL", 1)) + "\r\n";
            Assert.Equal(Label, text);
        }

        [Fact]
        public void J9_OfflineRfidText()
        {
            var data = new dorrafen_data();
            const string write = "RFWTAG;96;TID\r\n96;H;*AB*\r\nSTOP";
            const string writeLock = "RFWTAG;LOCK1;F;96;TID\r\n96;H;*AB*\r\nSTOP";
            // The read text is shared by both read forms. The lock forms insert LOCK plus the
            // first argument and then the second argument after the tag command, so "1", "F" gives
            // LOCK1;F.
            const string read = "96;TID\r\n96;DF1;H\r\nSTOP\r\nVERIFY;DF1;H;*#DF1 = *;*\r\n*";
            Assert.Equal(write, data.printer_write_rfid(96, "TID", "H", "AB"));
            Assert.Equal(writeLock, data.printer_write_rfid_lock("1", "F", 96, "TID", "H", "AB"));
            Assert.Equal("RFRTAG;" + read, data.printer_read_rfid(96, "TID", "H", "AB"));
            Assert.Equal("RFRTAG;LOCK1;F;" + read, data.printer_read_rfid_lock("1", "F", 96, "TID", "H", "AB"));
            // A checked write is the write text, then CR LF, then the matching read text.
            Assert.Equal(write + "\r\nRFRTAG;" + read, data.printer_write_rfid_checked(96, "TID", "H", "AB"));
            Assert.Equal(writeLock + "\r\nRFRTAG;LOCK1;F;" + read,
                data.printer_write_rfid_checked_lock("1", "F", 96, "TID", "H", "AB"));
        }

        [Fact]
        public void J10_TrimKeepsTheDarkBlockAndItsCorner()
        {
            using (var bmp = new Bitmap(20, 10))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // A 4 by 3 black block at (5,2) on white, so trimming must return exactly that
                    // size and report (5,2) as the start corner.
                    g.FillRectangle(Brushes.Black, 5, 2, 4, 3);
                }
                Point start;
                using (var trimmed = globol.to_trim_bmp(bmp, out start))
                {
                    Assert.Equal(new Size(4, 3), trimmed.Size);
                    Assert.Equal(new Point(5, 2), start);
                }
            }
        }
    }
}
