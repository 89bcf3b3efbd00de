using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace DRAMEDOR
{
    internal class ethernet
    {
        #region Initialize - Please Do NOT Edit Any Defining in here.  You can use them, but do NOT edit any of them.

        private static Socket tempSocket = null;
        private static Socket tempSocket1 = null;
        private static Socket tempSocket2 = null;
        private static Socket tempSocket3 = null;
        private static Socket tempSocket4 = null;
        private static Socket tempSocket5 = null;

        private static EndPoint ipe = null;
        private static EndPoint ipe1 = null;
        private static EndPoint ipe2 = null;
        private static EndPoint ipe3 = null;
        private static EndPoint ipe4 = null;
        private static EndPoint ipe5 = null;

        private static string CRLF = "\r" + "\n";
        private static byte[] CRLF_byte = { 0x0d, 0x0a };
        static string byte_to_string = "";

        #endregion



        /// <summary>
        /// Open Ethernet port
        /// </summary>
        /// <param name="ipaddress">Printer IP Address, parameter example: 10.1.5.205</param>
        /// <param name="port">Printer Port, parameter example: 9100</param>
        /// <returns>This feature will return "True", if open successfully; Otherwise return "False"</returns>
        public bool openport(string ipaddress, int port)
        {
            //Open socket
            ipe = new IPEndPoint(IPAddress.Parse(ipaddress), port);
            tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            tempSocket.BeginConnect(ipe, null, null);
            tempSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
            tempSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);

            //Check if socket is connected
            Thread.Sleep(200);
            if (tempSocket.Connected == true)
                return true;
            return false;
        }
        public bool openport(string ipaddress, int port, int delay)
        {
            //Open socket
            ipe = new IPEndPoint(IPAddress.Parse(ipaddress), port);
            tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            tempSocket.BeginConnect(ipe, null, null);
            tempSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
            tempSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);

            //Delay and Check if socket is connected
            Thread.Sleep(delay);
            if (tempSocket.Connected == true)
                return true;
            return false;
        }

        /// <summary>
        /// Open Ethernet port in Multi-command mode
        /// </summary>
        /// <param name="port">(int)Used to specify the assigned number of the port.</param>
        public int openport_mult(int port, string ipaddress, int portnumber)
        {
            //Open socket
            if (port == 1)
            {
                ipe1 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket1 = new Socket(ipe1.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket1.BeginConnect(ipe1, null, null);
                tempSocket1.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket1.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                return 1;
            }
            else if (port == 2)
            {
                ipe2 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket2 = new Socket(ipe2.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket2.BeginConnect(ipe2, null, null);
                tempSocket2.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket2.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                return 1;
            }
            else if (port == 3)
            {
                ipe3 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket3 = new Socket(ipe3.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket3.BeginConnect(ipe3, null, null);
                tempSocket3.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket3.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                return 1;
            }
            else if (port == 4)
            {
                ipe4 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket4 = new Socket(ipe4.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket4.BeginConnect(ipe4, null, null);
                tempSocket4.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket4.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                return 1;
            }
            else if (port == 5)
            {
                ipe5 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket5 = new Socket(ipe5.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket5.BeginConnect(ipe5, null, null);
                tempSocket5.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket5.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                return 1;
            }
            return 0;
        }
        public int openport_mult(int port, string ipaddress, int portnumber, int delay)
        {
            //Open socket
            if (port == 1)
            {
                ipe1 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket1 = new Socket(ipe1.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket1.BeginConnect(ipe1, null, null);
                tempSocket1.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket1.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                Thread.Sleep(delay);
                return 1;
            }
            else if (port == 2)
            {
                ipe2 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket2 = new Socket(ipe2.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket2.BeginConnect(ipe2, null, null);
                tempSocket2.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket2.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                Thread.Sleep(delay);
                return 1;
            }
            else if (port == 3)
            {
                ipe3 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket3 = new Socket(ipe3.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket3.BeginConnect(ipe3, null, null);
                tempSocket3.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket3.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                Thread.Sleep(delay);
                return 1;
            }
            else if (port == 4)
            {
                ipe4 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket4 = new Socket(ipe4.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket4.BeginConnect(ipe4, null, null);
                tempSocket4.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket4.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                Thread.Sleep(delay);
                return 1;
            }
            else if (port == 5)
            {
                ipe5 = new IPEndPoint(IPAddress.Parse(ipaddress), portnumber);
                tempSocket5 = new Socket(ipe5.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                tempSocket5.BeginConnect(ipe5, null, null);
                tempSocket5.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);
                tempSocket5.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
                Thread.Sleep(delay);
                return 1;
            }
            return 0;
        }


        /// <summary>
        /// Close Ethernet port
        /// </summary>
        public void closeport()
        {
            tempSocket.Close();
        }
        public void closeport(int delay)
        {
            Thread.Sleep(delay);
            tempSocket.Close();
        }

        /// <summary>
        /// Close Ethernet port in Multi-command mode
        /// </summary>
        /// <param name="portnumber">(int) The assigned number of the port to be closed (1~5).</param>
        /// <returns>"1" - Successfully closed port, "0" - Otherwise.</returns>
        public int closeport_mult(int portnumber, int delay)
        {
            if (portnumber == 1)
            {
                Thread.Sleep(delay);
                tempSocket1.Close();
                return 1;
            }
            else if (portnumber == 2)
            {
                Thread.Sleep(delay);
                tempSocket2.Close();
                return 1;
            }
            else if (portnumber == 3)
            {
                Thread.Sleep(delay);
                tempSocket3.Close();
                return 1;
            }
            else if (portnumber == 4)
            {
                Thread.Sleep(delay);
                tempSocket4.Close();
                return 1;
            }
            else if (portnumber == 5)
            {
                Thread.Sleep(delay);
                tempSocket5.Close();
                return 1;
            }
            else return 0;
        }

        /// <summary>
        /// Send DORRAFEN dirver command to printer
        /// </summary>
        /// <param name="command">String type. The instructional commands for printer.</param>
        public bool sendcommand(string command)
        {
            byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
            byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
            tempSocket.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
            tempSocket.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
            return true;
        }

        /// <summary>
        /// Send DORRAFEN dirver command to printer in Multi-command Mode.
        /// </summary>
        /// <param name="portnumber">(int) The assigned number of port for communication (1~5).</param>
        /// <param name="command">(String) The Command to be send to printer</param>
        public int sendcommand_mult(int portnumber, string command)
        {
            if (portnumber == 1)
            { 
                byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket1.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
                tempSocket1.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 2)
            {
                byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket2.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
                tempSocket2.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 3)
            {
                byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket3.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
                tempSocket3.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 4)
            {
                byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket4.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
                tempSocket4.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 5)
            {
                byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket5.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
                tempSocket5.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Send DORRAFEN dirver command to printer without CR LF at the end
        /// </summary>
        /// <param name="command">String type. The instructional commands for printer.</param>
        public void sendcommandNOCRLF(string command)
        {
            byte[] cmd_byte = System.Text.Encoding.ASCII.GetBytes(command);
            tempSocket.Send(cmd_byte, cmd_byte.Length, SocketFlags.None);
        }

        /************  Following are Byte type command  ************/

        /// <summary>
        /// Send DORRAFEN dirver command to printer
        /// </summary>
        /// <param name="command">Byte[] type. The instructional commands for printer.</param>
        public bool sendcommand(byte[] command)
        {
            byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
            tempSocket.Send(command, command.Length, SocketFlags.None);
            tempSocket.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
            return true;
        }

        /// <summary>
        /// Send DORRAFEN dirver command to printer in Multi-command Mode.
        /// </summary>
        /// <param name="portnumber">(int) The assigned number of port for communication (1~5).</param>
        /// <param name="command">(Byte[]) The Command to be send to printer</param>
        public int sendcommand_mult(int portnumber,byte[] command)
        {
            if (portnumber == 1)
            {
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket1.Send(command, command.Length, SocketFlags.None);
                tempSocket1.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 2)
            {
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket2.Send(command, command.Length, SocketFlags.None);
                tempSocket2.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 3)
            {
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket3.Send(command, command.Length, SocketFlags.None);
                tempSocket3.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 4)
            {
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket4.Send(command, command.Length, SocketFlags.None);
                tempSocket4.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            else if (portnumber == 5)
            {
                byte[] crlf_byte = System.Text.Encoding.ASCII.GetBytes(CRLF);
                tempSocket5.Send(command, command.Length, SocketFlags.None);
                tempSocket5.Send(crlf_byte, crlf_byte.Length, SocketFlags.None);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Send DORRAFEN dirver command to printer without CR LF at the end
        /// </summary>
        /// <param name="command">Byte[] type. The instructional commands for printer.</param>
        public void sendcommandNOCRLF(byte[] command)
        {
            tempSocket.Send(command, command.Length, SocketFlags.None);
        }
        #region SDK About
        /// <summary>
        /// Show the SDK version information
        /// </summary>
        public void about()
        {
            MessageBox.Show("This is .NET SDL V1.0");
        }
        #endregion


        /// <summary>
        ///  Download Labeling Format File to Printer.  (Command: CREATE)
        /// </summary>
        /// <param name="filename">The file name for download.</param>
        public bool download_format(string filename)
        {
            //Set the parameters to write the DORRAFEN driver command.
            string sign = "~";
            string header = "CREATE";

            //DORRAFEN driver command
            string command = sign + header + ";" + filename + ";" + "X";
            if (sendcommand(command))
                return true;
            return false;
        }
        
        /// <summary>
        /// Download Labeling Format File to Printer. (Command: CREATE)
        /// </summary>
        /// <param name="sign">The instruction symbol of DORRAFEN driver</param>
        /// <param name="filename">The file name for download.</param>
        public bool download_format(string sign,string filename)
        {

            //Set the parameters to write the DORRAFEN driver command.
            string header = "CREATE";

            //DORRAFEN driver command
            string command = sign + header + ";" + filename + ";" + "X";
            if (sendcommand(command))
                return true;
            return false;
        }

        /// <summary>
        /// Set the printer resolution.  (Command: SCALE)
        /// </summary>
        /// <param name="dpi">This feature is used to specify the printer resolution, and has be to set by 203.</param>
        public bool printer_dpi(int dpi)
        {
            string command = "SCALE;DOT;" + dpi + ";" + dpi;
            if (sendcommand(command))
                return true;
            return false;
        }

        /// <summary>
        /// Print barcode. (Command: BARCODE)
        /// </summary>
        /// <param name="type">This feature is used to specify the barcode type.</param>
        /// <param name="ratio">This feature is used to specify the barcode width for printing.</param>
        /// <param name="height">This feature is used to specify the barcode height for printing.</param>
        /// <param name="y">This feature is used to specify the placed position of y axis.</param>
        /// <param name="x">This feature is used to specify the placed position of x axis.</param>
        /// <param name="text">This feature is used to specify the content of barcode.</param>
        public bool printer_barcode(string type, string ratio, string height, int y, int x, string text)
        {
            string barcode_define = "BARCODE" + CRLF + type + ";" + ratio + ";" + height + ";" + y + ";" + x + CRLF
                                           + "*" + text + "*"+CRLF+"STOP";
            if (sendcommand(barcode_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print the out the Human-readable Interpretation of a printing barcode. (Command: BARCODE)
        /// </summary>
        /// <param name="type">This feature is used to specify the barcode type.</param>
        /// <param name="ratio">This feature is used to specify the barcode width for printing.</param>
        /// <param name="height">This feature is used to specify the barcode height for printing.</param>
        /// <param name="y">This feature is used to specify the placed position of y axis.</param>
        /// <param name="x">This feature is used to specify the placed position of x axis.</param>
        /// <param name="text">This feature is used to specify the content of barcode.</param>
        public bool printer_barcode_humanreadable(string type, string ratio, string height, int y, int x, string text)
        {
            string barcode_define = "BARCODE" + CRLF + type + ";" + ratio + ";" + height + ";" + y + ";" + x + CRLF
                                         + "*" + text + "*" + CRLF + "PDF" + CRLF + "STOP";
            if (sendcommand(barcode_define))
                return true;
            return false;
        }

        /// <summary>
        /// Print out a string. (Command: ALPHA)
        /// </summary>
        /// <param name="y">This feature is used to specify the placed position of y axis.</param>
        /// <param name="x">This feature is used to specify the placed position of x axis.</param>
        /// <param name="font_width">This feature is used to specify the font width for printing.</param>
        /// <param name="font_height">This feature is used to specify the font height for printing.</param>
        /// <param name="text">This feature is used to specify the printing text.</param>
        public bool printer_font(int y, int x, int font_width, int font_height, string text)
        {
            string font_define = "ALPHA" + CRLF + y + ";" + x + ";" + font_width + ";" + font_height + ";" + "*" + text + "*" + CRLF + "STOP";
            if (sendcommand(font_define))
                return true;
            return false;
        }

        /// <summary>
        /// Print out a string. (Command: TWOBYTE)
        /// </summary>
        /// <param name="y">This feature is used to specify the placed position of y axis.</param>
        /// <param name="x">This feature is used to specify the placed position of x axis.</param>
        /// <param name="font_width">This feature is used to specify the font width for printing.</param>
        /// <param name="font_height">This feature is used to specify the font height for printing.</param>
        /// <param name="text">This feature is used to specify the printing text.</param>
        public bool printer_font_twobyte(int y, int x, int font_width, int font_height, string text)
        {
            string font_define = "TWOBYTE" + CRLF + y + ";" + x + ";" + font_width + ";" + font_height + ";" + "*" + text + "*" + CRLF + "STOP";
            if (sendcommand(font_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out a rectangle. (Command: BOX)
        /// </summary>
        /// <param name="thickness">This feature is used to specify the rectangle width for printing.</param>
        /// <param name="x1">This feature is used to specify the rectangle position x coordinate for printing.</param>
        /// <param name="y1">This feature is used to specify the rectangle position y coordinate for printing.</param>
        /// <param name="x2">This feature is used to specify the rectangle x axis width length for printing.</param>
        /// <param name="y2">This feature is used to specify the rectangle y axis height length for printing.</param>
        public bool printer_box(int thickness, int x1, int y1, int x2, int y2)
        {
            string box_define = "BOX"+CRLF + thickness +";" +x1 + ";" + y1 + ";" + x2 + ";" + y2+CRLF+"STOP";
            if (sendcommand(box_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out a diagonal. (Command: DIAG)
        /// </summary>
        /// <param name="thickness">This feature is used to specify the line width for printing.</param>
        /// <param name="x1">This feature is used to specify the line x coordinate for printing.</param>
        /// <param name="y1">This feature is used to specify the line y coordinate for printing.</param>
        /// <param name="x2">This feature is used to specify the line x axis length for printing.</param>
        /// <param name="y2">This feature is used to specify the line y axis length for printing.</param>
        public bool printer_diagonal(int thickness, int x1, int y1, int x2, int y2)
        {
            string line_define = "DIAG" + CRLF + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF + "STOP";
            if (sendcommand(line_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out a horizontal line.  (Command: HORZ)
        /// </summary>
        /// <param name="thickness">This feature is used to specify the line width for printing.</param>
        /// <param name="x1">This feature is used to specify the line x coordinate for printing.</param>
        /// <param name="y1">This feature is used to specify the line y coordinate for printing.</param>
        /// <param name="x2">This feature is used to specify the line x axis length for printing.</param>
        /// <param name="y2">This feature is used to specify the line y axis length for printing.</param>
        public bool printer_horizontal(int thickness, int x1, int y1, int x2, int y2)
        {
            string line_define = "HORZ" + CRLF + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF + "STOP";
            if (sendcommand(line_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out a vertical line.  (Command: VERT)
        /// </summary>
        /// <param name="thickness">This feature is used to specify the line width for printing.</param>
        /// <param name="x1">This feature is used to specify the line x coordinate for printing.</param>
        /// <param name="y1">This feature is used to specify the line y coordinate for printing.</param>
        /// <param name="x2">This feature is used to specify the line x axis length for printing.</param>
        /// <param name="y2">This feature is used to specify the line y axis length for printing.</param>
        public bool printer_vertical(int thickness, int x1, int y1, int x2, int y2)
        {
            string line_define = "VERT" + CRLF + thickness + ";" + x1 + ";" + y1 + ";" + x2 + ";" + y2 + CRLF + "STOP";
            if (sendcommand(line_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out the assigned label format with specified number of pieces. (Command: EXECUTE)
        /// </summary>
        /// <param name="filename">This feature is used to specify the print of label format.</param>
        /// <param name="quantity">This feature is used to specify the print numbers.</param>
        public bool printer_printlabel(string filename,int quantity)
        {
            string print_define = "END" + CRLF + "~EXECUTE;" + filename + ";" + quantity+CRLF + "~NORMAL";
            if (sendcommand(print_define))
                return true;
            return false;
        }

        /// <summary>
        /// To print out the assigned label format with specified number of pieces. (Command: EXECUTE)
        /// </summary>
        /// <param name="sign">The instruction symbol of DORRAFEN driver.</param>
        /// <param name="filename">This feature is used to specify the print of label format.</param>
        /// <param name="quantity">This feature is used to specify the print numbers.</param>
        public bool printer_printlabel(string sign,string filename, int quantity)
        {
            string print_define = "END" + CRLF + sign +"EXECUTE;" + filename + ";" + quantity + CRLF + sign + "NORMAL";
            if (sendcommand(print_define))
                return true;
            return false;
        }

        /// <summary>
        /// RFID Tag Printing Data Write.(Command: RFWTAG)
        /// </summary>
        /// <param name="length">This feature is used to specify the EPC length.</param>
        /// <param name="type">This feature is used to specify the barcode type.</param>
        /// <param name="text">This feature is used to specify the content when printing.</param>
        public bool printer_write_rfid(int length,string type,string text)
        {
            string define = "RFWTAG;" + length + ";EPC";
            string data = length + ";" + type + ";*" + text + "*" + CRLF + "STOP";
            string command = define + CRLF + data;
            if (sendcommand(command))
                return true;
            return false;        
        }

        /// <summary>
        /// Access the printer status. (Command: STATUS)
        /// </summary>
        public string printer_status()
        {
            byte[] buffer = new byte[1024];
            string printer_sign = "~STATUS";
            byte[] printer_command = System.Text.Encoding.ASCII.GetBytes(printer_sign);
            string abs_return_string = "";
            string judgement = "END";
            byte_to_string = "";
            if (tempSocket.Connected == true)
            {
                tempSocket.Send(printer_command, printer_command.Length, SocketFlags.None);
                Thread.Sleep(1000);
                try
                {
                    while (true)
                    {
                        int result = tempSocket.Receive(buffer, buffer.Length, SocketFlags.None);
                        if (result > 0)
                        {
                            byte_to_string = System.Text.Encoding.ASCII.GetString(buffer, 0, result).Replace("\0","");
                            abs_return_string += byte_to_string;
                            byte_to_string = abs_return_string; 
                            
                            if (byte_to_string.Contains(judgement))
                            {
                                return byte_to_string;
                            }
                            else
                                continue;
                        }
                        else
                            return ("-1");
                    }
                    
                }
                catch
                {
                    return ("-1");
                }
                
            }
            return ("-1");
        }

        /// <summary>
        /// Access the printer status.(Command: STATUS)
        /// </summary>
        /// <param name="delay">Delay Time</param>
        public string printer_status(int delay)
        {
            string printer_sign = "~STATUS";
            byte[] printer_command = System.Text.Encoding.ASCII.GetBytes(printer_sign);
            sendcommand(printer_command);
            if (readstream(delay,"END"))
                return byte_to_string;
            return ("-1");
        }

        #region Readstream - Check Printer Status
        private static void ReceiveCallback(IAsyncResult result)
        {
            Socket t = (Socket)result.AsyncState;
            t.EndReceive(result);
            result.AsyncWaitHandle.Close();
        }
        #endregion

        /// <summary>
        /// Close ethernet port.
        /// </summary>
        public void closeethernetport()
        {
            tempSocket.Close();
        }

        /// <summary>
        /// The readstream function for string type.
        /// </summary>
        /// <param name="delay">Delay Time</param>
        /// <param name="judgement">Judgement String</param>
        private bool readstream(int delay,string judgement)
        {
            byte[] buffer = new byte[1024];
            int result=0;
            string bytestring = "";
            Thread.Sleep(delay);
            if (tempSocket.Connected == true && tempSocket.Poll(tempSocket.ReceiveTimeout * 1000, SelectMode.SelectRead))
            {
                try
                {
                    while (true)
                    {
                            result = tempSocket.Receive(buffer, buffer.Length, SocketFlags.None);
                            if (result > 0)
                            {
                                bytestring += System.Text.Encoding.ASCII.GetString(buffer, 0, result).Replace("\0", "");
                                byte_to_string = bytestring;
                                if (byte_to_string.Contains(judgement))
                                    return true;
                            }
                            else
                                return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The readstream function for byte type,
        /// </summary>
        /// <param name="delay">Delay Time</param>
        /// <param name="judgement">Judgement Byte</param>
        private bool readstream(int delay, byte judgement)
        {
            byte[] buffer = new byte[1024];
            int result = 0;
            Thread.Sleep(delay);
            if (tempSocket.Connected == true && tempSocket.Poll(tempSocket.ReceiveTimeout * 1000, SelectMode.SelectRead))
            {
                try
                {
                    while (true)
                    {
                            result = tempSocket.Receive(buffer, buffer.Length, SocketFlags.None);
                            if (result > 0)
                            {
                                for (int i = 0; i <= result - 1; i++)
                                {
                                    if (buffer[i] == judgement)
                                        return true;
                                    byte_to_string += (Convert.ToChar(buffer[i]).ToString());
                                    continue;
                                }
                            }
                            else
                                return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }
    }
}
