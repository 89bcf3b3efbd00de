/*
 * Holds shared constants, plain data structs and one image helper for the printer code. The
 * constants number the barcode types, barcode and font option IDs, job modes and port choices.
 * Next to them sit command keyword strings and symbol-set suffixes. The structs only group fields
 * and carry no behaviour. to_trim_bmp finds the bounding box of dark pixels in a bitmap and copies
 * that region into a new, tightly cropped bitmap. It also reports where the crop began in the
 * source.
 */
using System;
using System.Drawing;

namespace DRAMEDOR
{
	class globol
	{
		/// <summary>
		/// Static and mutable, so one value is shared by the whole process; it starts off.
		/// </summary>
		public static bool _debug_mode = false;
		/// <summary>
		/// Six entries, each starting with a semicolon so it can follow a preceding field directly;
		/// index 5 is the UTF-8 entry.
		/// </summary>
		public static readonly string[] encoding_table = {
                                                   ";SYMSET 0",     // ASCII, 
                                                   ";SYMSET 1100",  // Mapping CP950 -> BIG5, 
                                                   ";SYMSET 1101",  // Mapping CP936 -> GB, 
                                                   ";SYMSET 1102",  // Mapping CP932 -> GB, 
                                                   ";SYMSET 1103",  // Mapping CP949 -> KS 
                                                   ";SYMSET 'UTF8'",// UTF-8, if printer_firmware always >= 510 
                                                   };

		/// <summary>
		/// Value type: assigning a Font_Setup copies its fields, so changing the copy leaves the
		/// original untouched.
		/// </summary>
		public struct Font_Setup
		{
			public string FontName;
			public int FontSlant;
			public int FontBold;
			public int FontEncoding;
		}

		public struct FORM_SETUP
		{
			public int SettingFormLength;
			public int SettingFormCount;
		}

		/// <summary>
		/// The array field is a reference, so copying a FORM_DEF shares the same SettingJob array
		/// instead of duplicating it.
		/// </summary>
		public struct FORM_DEF
		{
			public int[] SettingJob;
		}


		public struct RFID_Data
		{
			public int length;     // Length of the data
			public string format;  // ASCII or HEX
			public bool incremental; // Add index to the data for uniqueness
			public int increment_amount; // Skip value when indexing data for uniqueness
			public string data;      // variable length data
		}

		public struct Setting_Scale
		{
			public int hdpi;
			public int vdpi;
		}

		/// <summary>
		/// Two parallel arrays; as with FORM_DEF, copying the struct shares both arrays.
		/// </summary>
		public struct BCDOPT
		{
			public int[] BcdOptID;
			public string[] BcdOptData;
		}

		#region // PTXA_Bcd***Opt(HANDLE hDorraFen, BcdOptID, wData)

		/// <summary>
		/// Type IDs run without gaps from 0x00 to 0x0E, which gives the 15 in BCD_TYPE_TOTAL.
		/// </summary>
		public const int PTXA_BCD_C39 = 0x00;   // 1D
		public const int PTXA_BCD_C128A = 0x01;   // 1D
		public const int PTXA_BCD_C128B = 0x02;   // 1D
		public const int PTXA_BCD_C128C = 0x03;   // 1D
		public const int PTXA_BCD_EAN13 = 0x04;   // 1D(Mid Size)
		public const int PTXA_BCD_UPCA = 0x05;   // 1D(Mid Size)
		public const int PTXA_BCD_MAXICODE = 0x06;   // 2D
		public const int PTXA_BCD_QR = 0x07;   // 2D
		public const int PTXA_BCD_PDF417 = 0x08;   // 2D
		public const int PTXA_BCD_AZTEC = 0x09;   // 2D
		public const int PTXA_BCD_DMATRIX = 0x0A;   // 2D
		public const int PTXA_BCD_EAN8 = 0x0B;   // 1D(Small Size)
		public const int PTXA_BCD_I25 = 0x0C;   // 1D
		public const int PTXA_BCD_CODABAR = 0x0D;   // 1D
		public const int PTXA_UCC128 = 0x0E;   // GS1-128
		public const int BCD_TYPE_TOTAL = 15;

		public const int PTXA_BCDOptParam_RESET = 0x00;   // Reset all current barcode parameters to default.
		public const int PTXA_BCDOptParam_HEIGHT = 0x01;   // wData is 1-DBarcode height, unit : dot.
		public const int PTXA_BCDOptParam_ROTATE = 0x02;   // wData is rotate option.
														   // Below are options.
														   //			PTXA_BcdRotatePort
														   // 			PTXA_BcdRotateLand
														   // 			PTXA_BcdRotateInvPort
														   // 			PTXA_BcdRotateInvLand
		public const int PTXA_BCDOptParam_MAGNIFY = 0x03;   // wData is 2-DBarcode magnify size per module
		public const int PTXA_BCDOptParam_PDF = 0x04;   // wData is 1-DBarcode pdf option. Below are options.
														//			PTXA_BcdPDFOff
														//			PTXA_BcdPDFOn
		public const int PTXA_BCDOptParam_XWIDTH = 0x05;   // wData is 2-DBarcode x cols.
		public const int PTXA_BCDOptParam_YHEIGHT = 0x06;   // wData is 2-DBarcode y rows.
		public const int PTXA_BCDOptParam_MODEL = 0x07;   // wData is QR's model. 1 ~ 32
		public const int PTXA_BCDOptParam_ERRORCORRECTION = 0x08;   // wData is QR's error correction rate. 0 ~ 3
		public const int PTXA_BCDOptParam_MASK = 0x09;   // wData is QR's mask pattern. 0 ~ 7
		public const int BCD_OPT_TOTAL = 6;

		/// <summary>
		/// Rotation values step by 90 from 0 to 270.
		/// </summary>
		public const int PTXA_BcdRotatePort = 0;
		public const int PTXA_BcdRotateLand = 90;
		public const int PTXA_BcdRotateInvPort = 180;
		public const int PTXA_BcdRotateInvLand = 270;

		public const int PTXA_BcdPDFOff = 0;
		public const int PTXA_BcdPDFOn = 1;

		// -----------------------------------------------------------------------
		// 0x00 : C39
		// 0x01 : Code 128 A
		// 0x02 : Code 128 B
		// 0x03 : Code 128 C
		// 0x0E : UCC128
		// -----------------------------------------------------------------------
		public const string PGL_BCDC39 = "C3/9;";
		/// <summary>
		/// Every keyword string here ends with a semicolon, so the field separator after the type
		/// is already included.
		/// </summary>
		public const string PGL_BCDC128A = "C128A;";
		public const string PGL_BCDC128B = "C128B;";
		public const string PGL_BCDC128C = "C128C;";


		public const string PGL_BCDEAN13 = "EAN13;";

		public const string PGL_BCDUPCA = "UPC-A;";

		public const string PGL_BCDMAXCODE = "MAXICODE;";

		public const string PGL_BCDQR = "QRCODE;";

		public const string PGL_BCDPDF417 = "PDF417;";

		public const string PGL_BCDAZTEC = "AZTEC;";

		public const string PGL_DMATRIX = "DATAMATRIX;";

		public const string PGL_EAN8 = "EAN8;";

		public const string PGL_I25 = "I-2/5;";

		public const string PGL_CODABAR = "CODABAR;";

		public const string PGL_GS1128 = "UCC-128;";
		#endregion // PTXA_Bcd***Opt(HANDLE hDorraFen, BcdOptID, wData)


		#region // PTXA_Font***Opt(HANDLE hDorraFen, FontOptID, wData)
		public const int PTXA_FontName = 0x00;
		public const int PTXA_FontBold = 0x01;
		public const int PTXA_FontSlant = 0x02;
		public const int PTXA_FontEncoding = 0x03;

		public const string PTXA_BoldOn = "ON";
		public const string PTXA_BoldOff = "OFF";

		public const string PTXA_SlantRight = "R";
		public const string PTXA_SlantLeft = "L";

		public const string PTXA_CPAscii = "ASCII";
		public const string PTXA_CPGB = "GB";
		public const string PTXA_CPBig5 = "BIG5";
		public const string PTXA_CPKSC = "KSC";
		public const string PTXA_CPSJIS = "SJIS";
		public const string PTXA_CPUTF8 = "UTF8";

		// Sniffer port for debug
		public const int PTXA_SnoopOff = 0x00;
		public const int PTXA_SnoopSer = 0x01;
		public const int PTXA_SnoopPar = 0x02;
		public const int PTXA_SnoopEth = 0x03;

		public const int PTXA_FormSetupLength = 0x01;
		public const int PTXA_FormSetupCount = 0x02;
		#endregion // PTXA_Font***Opt(HANDLE hDorraFen, FontOptID, wData)

		#region // Globle
		public const int DATA_INVALID = -1000;
		public const int SET_OPT = 1;

		public const int PORT_SEL_NO = 0;
		public const int PORT_SEL_USB = 1;
		public const int PORT_SEL_NET = 2;
		public const int PORT_SEL_DRIVER = 3;

		public const int JOB_TOTAL = 8;      // eight operations of Job

		/// <summary>
		/// Job mode IDs run from 0x00 to 0x07, the eight counted by JOB_TOTAL.
		/// </summary>
		public const int PTXA_JobModeReset = 0x00;
		public const int PTXA_JobModeWidth = 0x01;
		public const int PTXA_JobModeLength = 0x02;
		public const int PTXA_JobModeSpeed = 0x03;
		public const int PTXA_JobModeIntensity = 0x04;
		public const int PTXA_JobModeLabel = 0x05;
		public const int PTXA_JobModeMedia = 0x06;
		public const int PTXA_JobModeRotate = 0x07;

		/// <summary>
		/// Compared with Color.ToArgb(), a signed int that is negative for any fully opaque color;
		/// opaque black is -16777216 and passes the &lt;= test, while opaque white is -1 and fails
		/// it.
		/// </summary>
		public const int color_boundary = -16000000;


		public const int PTXA_OK = 0;
		public const int PTXA_INVALID = 1;
        #endregion // Globle

        #region Image func
        /// <summary>
        /// Returns a new bitmap that the caller owns and should dispose; old_bmp is only read. Four
        /// separate scans find the top row, bottom row, leftmost column and rightmost column
        /// holding a pixel at or below color_boundary. Each scan stops at its first hit, so on a
        /// dense image most pixels are never visited.
        /// </summary>
        public static Bitmap to_trim_bmp(Bitmap old_bmp, out Point start_point)
        {
            // Each point starts at (-1, -1), the "not found" marker that the loops test after
            // every row or column.
            Point pointStart = new Point(-1, -1);
            Point pointEnd = new Point(-1, -1);
            Point pointLeftTop = new Point(-1, -1);
            Point pointRightBottom = new Point(-1, -1);

            // Top-down row scan: the inner break only leaves the column loop, and the check below
            // then ends the row loop once a hit is recorded; only the Y of pointStart is used.
            for (int j = 0; j < old_bmp.Height; j++)
            {
                for (int i = 0; i < old_bmp.Width; i++)
                {
                    if (old_bmp.GetPixel(i, j).ToArgb() <= color_boundary)
                    {
                        pointStart = new Point(i, j);
                        break;
                    }
                }
                if (pointStart != new Point(-1, -1))
                {
                    break;
                }
            }
            // Bottom-up row scan for the lowest row holding a qualifying pixel; only its Y is
            // used.
            for (int j = old_bmp.Height - 1; j >= 0; j--)
            {
                for (int i = 0; i < old_bmp.Width; i++)
                {
                    if (old_bmp.GetPixel(i, j).ToArgb() <= color_boundary)
                    {
                        pointEnd = new Point(i, j);
                        break;
                    }
                }
                if (pointEnd != new Point(-1, -1))
                {
                    break;
                }
            }
            // The column scans run left-to-right and right-to-left, so only the X of pointLeftTop
            // and pointRightBottom is used below.
            for (int i = 0; i < old_bmp.Width; i++)
            {
                for (int j = 0; j < old_bmp.Height; j++)
                {
                    if (old_bmp.GetPixel(i, j).ToArgb() <= color_boundary)
                    {
                        pointLeftTop = new Point(i, j);
                        break;
                    }
                }
                if (pointLeftTop != new Point(-1, -1))
                {
                    break;
                }
            }

            for (int i = old_bmp.Width - 1; i >= 0; i--)
            {
                for (int j = 0; j < old_bmp.Height; j++)
                {
                    if (old_bmp.GetPixel(i, j).ToArgb() <= color_boundary)
                    {
                        pointRightBottom = new Point(i, j);
                        break;
                    }
                }
                if (pointRightBottom != new Point(-1, -1))
                {
                    break;
                }
            }

            // Example: qualifying pixels spanning columns 3 to 7 and rows 2 to 5 give start_point
            // (3, 2) and area (3, 2, 5, 4). If no pixel qualifies, every point stays (-1, -1), so
            // start_point is (-1, -1) and area is 1 by 1 at (-1, -1).
            start_point = new Point(pointLeftTop.X, pointStart.Y);
            // add 1 more pixel to prevent the last dot was filtered 
            Rectangle area = new Rectangle(pointLeftTop.X, pointStart.Y, pointRightBottom.X - pointLeftTop.X + 1, pointEnd.Y - pointStart.Y + 1);

            // copy the black area to another bitmap
            Bitmap new_bmp = new Bitmap(area.Width, area.Height);
            // The destination rectangle has the same size as area, so the region is copied pixel
            // for pixel without scaling; using disposes the Graphics afterwards.
            using (Graphics g = Graphics.FromImage(new_bmp))
            {
                g.DrawImage(old_bmp, new Rectangle(0, 0, new_bmp.Width, new_bmp.Height), area, GraphicsUnit.Pixel);
            }

            return new_bmp;
        }
        #endregion
    }
}
