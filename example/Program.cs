using System;

namespace DRAMEDOR.Example
{
    static class Program
    {
        static int Main(string[] args)
        {
            // With no arguments the sample targets a printer on loopback at port 9100. A
            // non-numeric second argument makes int.Parse throw.
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 9100;
            var printer = new ethernet();

            bool opened = printer.openport(host, port);
            Console.WriteLine("openport " + host + ":" + port + ": " + opened);
            if (!opened)
            {
                Console.WriteLine("The port did not open.");
                // A nonzero exit code tells the caller that nothing was sent.
                return 1;
            }

            printer.download_format("LABEL1");
            printer.printer_dpi(203);
            printer.printer_barcode("C3/9", "XRD3:3:6:6:9:9:12:12", "H10", 5, 8, "123456");
            printer.printer_font(20, 8, 10, 10, "DRAMEDOR SDK");
            printer.printer_box(2, 2, 2, 30, 80);
            // The count passed here becomes the last field of the EXECUTE line.
            printer.printer_printlabel("LABEL1", 3);

            Console.WriteLine(printer.printer_status());
            printer.closeport();
            return 0;
        }
    }
}
