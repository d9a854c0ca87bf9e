using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels; // for ChannelServices
using System.Runtime.Remoting.Channels.Tcp; // for TcpChannel
using System.Runtime.InteropServices;

namespace DPhyGenCtlRPC
{
	//
	// RPC Definitions
	//
	[ComVisible(true)]
	public class RPCDefs
	{
		//	===================================================================
		//	INDIVIDUAL IMAGE METHODOLOGY
		//	clone image is the same image for both left and right parts
		//	dual image are two different images for each left and right part
		//	left_right_image is a left/right split that get recognized as a horizontally split image like VP
		//	even_odd_pixel is a pixel based even/odd split that gets recognized as part of the same image like INTEL
		//	===================================================================
		public const int DUAL_IF_MODE_CLONE_IMAGE = 0;
		public const int DUAL_IF_MODE_DUAL_IMAGE = 1;
		public const int DUAL_IF_MODE_LEFT_RIGHT_IMAGE = 2;
		public const int DUAL_IF_MODE_EVEN_ODD_PIXEL = 3;

		//	===================================================================
		//	ACTIVE SELECTION CONSTANTS
		//	Used to define which connectors will be active (master, slave or master and slave)
		//	===================================================================
		public const int ACTIVE_MASTER = 0;
		public const int ACTIVE_SLAVE = 1;
		public const int ACTIVE_MASTER_SLAVE = 2;

		//	===================================================================
		//	COMMAND DATA TYPES
		//	LP or HS packet transmission modes
		//	===================================================================
		public const int DT_DEFAULT = 0;
		public const int DT_LP = 1;
		public const int DT_HS = 2;

		//	===================================================================
		//	INTERFACE STANDARD
		//	MIPI DSI or CSI interface
		//	===================================================================
		public const int STD_DSI = 0;
		public const int STD_CSI = 1;

		//	===================================================================
		//	MASTER CONFIGURATION
		//	clock source masters
		//	===================================================================
		public const int MASTER_LINE_TIME = 0;              //  in ns
		public const int MASTER_PIX_CLK = 1;                //  in Hz
		public const int MASTER_FRAME_RATE = 2;             //  in Hz
		public const int MASTER_HS_BIT_RATE = 3;            //  HS clock frequency in Hz

		//
		// 3D display config
		//
		public const int PARAM_3D_ENABLE = 0;
		public const int PARAM_3D_STREAM_MODE = 1;
		public const int PARAM_3D_DISPLAY_ORIENTATION = 2;
		public const int PARAM_3D_LR_ORDER = 3;
		public const int PARAM_3D_FORMAT = 4;
		public const int PARAM_3D_VSYNC = 5;
		public const int PARAM_3D_INTER_FRAME_VACT = 6;
		/// <summary>
		/// PARAM_3D_COUNT is one past the last index above, so it counts the 3D parameters: 7.
		/// </summary>
		public const int PARAM_3D_COUNT = 7;

		public const int PORTRAIT_MODE = 0;
		public const int LANDSCAPE_MODE = 1;

		public const int LEFT_FIRST = 0;
		public const int RIGHT_FIRST = 1;

		public const int FORMAT_3D_LINE = 0;
		public const int FORMAT_3D_FRAME = 1;
		public const int FORMAT_3D_PIXEL = 2;

		//
		// ID's for Option settings
		//

		public const int OPT_LOOP_COMMANDS = 1;
		public const int OPT_WAIT_ON_EXT_EVENT_TO_START = 2;
		public const int OPT_DISABLE_EVENT_TIMEOUT = 3;
		public const int OPT_ENABLE_CMD_INSERTION = 4;
		public const int OPT_ENABLE_VIDEO_MODE_IN_MACROS = 5;
		public const int OPT_SEND_SINGLE_PKT_PER_HS_BURST = 6;
		public const int OPT_CLOCK_ON_WHEN_SENDING_CMDS = 7;
		public const int OPT_CLOCK_OFF_AFTER_HS_BURST = 8;
		public const int OPT_ENABLE_EOT_PKTS = 9;
		public const int OPT_ENCODE_RAW_FORMAT_AS_BAYER = 10;
		public const int OPT_ALWAYS_USE_PREDICTOR1_FOR_COMPRESSION = 11;
		public const int OPT_ENABLE_WM_PARTITIONING = 12;
		public const int OPT_WM_QUANTIZE_TO_LINE_LENGTH_MULTIPLE = 14;
		public const int OPT_ENABLE_HOLD_TRAIL_TEST_MODE = 15;
		public const int OPT_SEND_PPS_WITH_COMPRESSED_VIDEO = 16;
		public const int OPT_ENABLE_DSI_SCRAMBLING = 17;
		/// <summary>
		/// OPT_ALLOW_IMAGE_RESCALING is declared out of numeric order and fills the gap at 13.
		/// Option ids are plain values, so each one must stay unique and unchanged.
		/// </summary>
		public const int OPT_ALLOW_IMAGE_RESCALING = 13;

		//
		// PG formats
		//
		public const int FMT_RGB565_16 = 1;
		public const int FMT_RGB666_18 = 2;
		public const int FMT_RGB666_24 = 3;
		public const int FMT_RGB888_24 = 4;
		public const int FMT_YCBCR_420_12 = 11;
		public const int FMT_YCBCR_422_16 = 13;
		public const int FMT_RGB101010_30 = 23;
		public const int FMT_RGB121212_36 = 24;
		public const int FMT_YCBCR_422_LOOSE_20 = 25;
		public const int FMT_YCBCR_422_24 = 26;
		public const int FMT_DSC_COMPRESSED = 33;


		//
		// Generator SCRIPT commands
		//
		public const int DSI_CMD_MASK = 0x0400;
		/// <summary>
		/// DSI codes are 0x400 plus an offset below 64, so bits 6-7 stay clear for the VC that
		/// MIPICmd ORs in. Example: VSYNC_END is 0x400 + 17 = 0x411.
		/// </summary>
		public const int CSI_CMD_MASK = 0x0500;

		//
		// Parameters for SET_DPHY_PARAMETER command
		//
		public const int DPHY_PARAM_HS_PREPARE = 0;
		public const int DPHY_PARAM_HS_ZERO = 1;
		public const int DPHY_PARAM_HS_TRAIL = 2;
		public const int DPHY_PARAM_HS_EXIT = 3;
		public const int DPHY_PARAM_CLK_PREPARE = 4;
		public const int DPHY_PARAM_CLK_ZERO = 5;
		public const int DPHY_PARAM_CLK_TRAIL = 6;
		public const int DPHY_PARAM_CLK_PRE = 7;
		public const int DPHY_PARAM_CLK_POST = 8;
		public const int DPHY_PARAM_TA_GO = 9;
		public const int DPHY_PARAM_TA_GET = 10;
		public const int DPHY_PARAM_WAKEUP = 11;
		
		//
		// Blanking modes for DIN interface
		//
		public const int AUTO_BLANK_MODE = 0;
		public const int LP11_BLANK_MODE = 1;
		public const int HS_BLANK_MODE = 2;
		
		
		//
		// Trigger commands arguments
		//
		public const int TRIG_CMD_LOW = 1;
		public const int TRIG_CMD_HIGH = 2;
		public const int TRIG_CMD_TOGGLE = 3;
		public const int TRIG_CMD_PULSE = 4;
		
		
		//
		// DSI extension commands
		//
		
		//
		// VSYNC Start (long)
		//
		public const int VSYNC_START = DSI_CMD_MASK + 1;
		
		//
		// VSYNC End (long)
		//
		public const int VSYNC_END = DSI_CMD_MASK + 17;
		
		//
		// HSYNC Start (long)
		//
		public const int HSYNC_START = DSI_CMD_MASK + 33;
		
		//
		// HSYNC End (long)
		//
		public const int HSYNC_END = DSI_CMD_MASK + 49;

		//
		// Return an End Of Transmission Packet (short)
		//
		public const int EOT_PKT = DSI_CMD_MASK + 8;

		//
		// Send Color Mode Off Command to DCS compliant display module
		//
		public const int COLOR_MODE_OFF = DSI_CMD_MASK + 2;
		
		//
		// Send Color Mode On Command to DCS compliant display module
		//
		public const int COLOR_MODE_ON = DSI_CMD_MASK + 16 + 2;
		
		//
		// Send Shut Down Peripheral Command
		//
		public const int SHUT_DOWN_PERIPHERAL = DSI_CMD_MASK + 32 + 2;
		
		//
		// Send Turn On Peripheral Command
		//
		public const int TURN_ON_PERIPHERAL = DSI_CMD_MASK + 48 + 2;


		//
		// Regular commands 
		//

		//
		// DCS Read (short)
		//
		public const int DCS_READ = DSI_CMD_MASK + 6;

		//
		// Generic Short Write (short)
		//
		public const int GENERIC_SHORT_WRITE = DSI_CMD_MASK + 3;
		
		//
		// Generic Read (short)
		//
		public const int GENERIC_READ = DSI_CMD_MASK + 4;
		
		//
		// DCS Short Write (Short)
		//
		public const int DCS_SHORT_WRITE = DSI_CMD_MASK + 5;

		//
		// Set Max Return Pkg size (short)
		//
		public const int SET_MAX_RETURN_PKT_SIZE = DSI_CMD_MASK + 55;

		//
		// Scrambling Mode (long)
		//
		public const int SCRAMBLING_MODE = DSI_CMD_MASK + 39;
		
		//
		// DSI Null Pkt (long)
		//
		public const int DSI_NULL_PKT = DSI_CMD_MASK + 9;

		//
		// DSI Blanking Pkt (long)
		//
		public const int DSI_BLANKING_PKT = DSI_CMD_MASK + 16 + 9;
		
		//
		// Generic Long Write (long)
		//
		public const int GENERIC_LONG_WRITE = DSI_CMD_MASK + 32 + 9;
		
		//
		// DCS Long Write (long)
		//
		public const int DCS_LONG_WRITE = DSI_CMD_MASK + 48 + 9;

		//
		// Packed Pixel Stream 565 (long)
		//
		public const int PACKED_PIXEL_STREAM_565 = DSI_CMD_MASK + 14;
		
		//
		// Packed Pixel Stream 666 (long)
		//
		public const int PACKED_PIXEL_STREAM_666 = DSI_CMD_MASK + 16 + 14;

		//
		// Loose Pixel Stream 666 (long)
		//
		public const int LOOSE_PIXEL_STREAM_666 = DSI_CMD_MASK + 32 + 14;
		
		//
		// Packed Pixel Stream 888 (long)
		//
		public const int PACKED_PIXEL_STREAM_888 = DSI_CMD_MASK + 48 + 14;

		//
		// Loose Packed Pixel Stream 20 YCbCr 422 (long)
		//
		public const int LOOSE_PIXEL_STREAM_20_YCBCR_422 = DSI_CMD_MASK + 12;

		//
		// Packed Pixel Stream 24 YCbCr 422 (long)
		//
		public const int PACKED_PIXEL_STREAM_24_YCBCR_422 = DSI_CMD_MASK + 16 + 12;

		//
		// Packed Pixel Stream 16 YCbCr 422 (long)
		//
		public const int PACKED_PIXEL_STREAM_16_YCBCR_422 = DSI_CMD_MASK + 32 + 12;

		//
		// Packed Pixel Stream 10/10/10 (long)
		//
		public const int PACKED_PIXEL_STREAM_101010 = DSI_CMD_MASK + 13;
		
		//
		// Packed Pixel Stream 12/12/12 (long)
		//
		public const int PACKED_PIXEL_STREAM_121212 = DSI_CMD_MASK + 16 + 13;

		//
		// Packed Pixel Stream 12 YCbCr 420 (long)
		//
		public const int PACKED_PIXEL_STREAM_12_YCBCR_420 = DSI_CMD_MASK + 48 + 13;

		//
		// Compressed Pixel Stream (long)
		//
		public const int COMPRESSED_PIXEL_STREAM = DSI_CMD_MASK + 11;

		//
		// Compression Mode (short)
		//
		public const int COMPRESSION_MODE = DSI_CMD_MASK + 7;

		//
		// Picture Parameter Set
		//
		public const int PICTURE_PARAMETER_SET = DSI_CMD_MASK + 10;
		
		//
		// Execute Queue
		//
		public const int EXECUTE_QUEUE = DSI_CMD_MASK + 16 + 6;

		//
		// CSI extension commands
		//

		//
		// Frame Start
		//
		public const int FRAME_START = CSI_CMD_MASK;

		//
		// Frame End
		//
		public const int FRAME_END = CSI_CMD_MASK + 1;

		//
		// Line Start
		//
		public const int LINE_START = CSI_CMD_MASK + 2;

		//
		// Line End
		//
		public const int LINE_END = CSI_CMD_MASK + 3;

		//
		// CSI Regular Commands
		//

		//
		// Generic Short Pkt 01
		//
		public const int GENERIC_SHORT_PKT1 = CSI_CMD_MASK + 8;

		//
		// Generic Short Pkt 02
		//
		public const int GENERIC_SHORT_PKT2 = CSI_CMD_MASK + 9;

		//
		// Generic Short Pkt 03
		//
		public const int GENERIC_SHORT_PKT3 = CSI_CMD_MASK + 10;

		//
		// Generic Short Pkt 04
		//
		public const int GENERIC_SHORT_PKT4 = CSI_CMD_MASK + 11;

		//
		// Generic Short Pkt 05
		//
		public const int GENERIC_SHORT_PKT5 = CSI_CMD_MASK + 12;
		
		//
		// Generic Short Pkt 06
		//
		public const int GENERIC_SHORT_PKT6 = CSI_CMD_MASK + 13;

		//
		// Generic Short Pkt 07
		//
		public const int GENERIC_SHORT_PKT7 = CSI_CMD_MASK + 14;

		//
		// Generic Short Pkt 08
		//
		public const int GENERIC_SHORT_PKT8 = CSI_CMD_MASK + 15;

		//
		// CSI Null Pkt
		//
		public const int CSI_NULL_PKT = CSI_CMD_MASK + 16;

		//
		// CSI Blanking Pkt
		//
		public const int CSI_BLANKING_PKT = CSI_CMD_MASK + 17;

		//
		// CSI Long Pkt
		//
		public const int CSI_LONG_PKT = CSI_CMD_MASK + 18;
		
		//
		// Pixel Stream YUV420L_8
		//
		public const int PIXEL_STREAM_YUV420L_8 = CSI_CMD_MASK + 26;
		
		//
		// Pixel Stream YUV422_8
		//
		public const int PIXEL_STREAM_YUV422_8 = CSI_CMD_MASK + 30;
		
		//
		// Pixel Stream YUV422_10
		//
		public const int PIXEL_STREAM_YUV422_10 = CSI_CMD_MASK + 31;
		
		//
		// Pixel Stream RGB444
		//
		public const int PIXEL_STREAM_RGB444 = CSI_CMD_MASK + 32;
		
		//
		// Pixel Stream RGB555
		//
		public const int PIXEL_STREAM_RGB555 = CSI_CMD_MASK + 33;
		
		//
		// Pixel Stream RGB565
		//
		public const int PIXEL_STREAM_RGB565 = CSI_CMD_MASK + 34;
		
		//
		// Pixel Stream RGB666
		//
		public const int PIXEL_STREAM_RGB666 = CSI_CMD_MASK + 35;
		
		//
		// Pixel Stream RGB888
		//
		public const int PIXEL_STREAM_RGB888 = CSI_CMD_MASK + 36;
		
		//
		// Pixel Stream RAW6
		//
		public const int PIXEL_STREAM_RAW6 = CSI_CMD_MASK + 40;
		
		//
		// Pixel Stream RAW7
		//
		public const int PIXEL_STREAM_RAW7 = CSI_CMD_MASK + 41;
		
		//
		// Pixel Stream RAW8
		//
		public const int PIXEL_STREAM_RAW8 = CSI_CMD_MASK + 42;
		
		//
		// Pixel Stream RAW10
		//
		public const int PIXEL_STREAM_RAW10 = CSI_CMD_MASK + 43;
		
		//
		// Pixel Stream RAW12
		//
		public const int PIXEL_STREAM_RAW12 = CSI_CMD_MASK + 44;
		
		//
		// Pixel Stream RAW14
		//
		public const int PIXEL_STREAM_RAW14 = CSI_CMD_MASK + 45;
		
		//
		// USER 8BIT TYPE1
		//
		public const int USER_8BIT_TYPE1 = CSI_CMD_MASK + 48;

		//
		// USER 8BIT TYPE2
		//
		public const int USER_8BIT_TYPE2 = CSI_CMD_MASK + 49;

		//
		// USER 8BIT TYPE3
		//
		public const int USER_8BIT_TYPE3 = CSI_CMD_MASK + 50;

		//
		// USER 8BIT TYPE4
		//
		public const int USER_8BIT_TYPE4 = CSI_CMD_MASK + 51;

		//
		// USER 8BIT TYPE5
		//
		public const int USER_8BIT_TYPE5 = CSI_CMD_MASK + 52;

		//
		// USER 8BIT TYPE6
		//
		public const int USER_8BIT_TYPE6 = CSI_CMD_MASK + 53;

		//
		// USER 8BIT TYPE7
		//
		public const int USER_8BIT_TYPE7 = CSI_CMD_MASK + 54;

		//
		// USER 8BIT TYPE8
		//
		public const int USER_8BIT_TYPE8 = CSI_CMD_MASK + 55;

		//
		// RAW10 compressed(8_10)
		//
		public const int RAW_COMPRESSED_10_8_10 = CSI_CMD_MASK + 244;

		//
		// RAW10 compressed(7_10)
		//
		public const int RAW_COMPRESSED_10_7_10 = CSI_CMD_MASK + 245;

		//
		// RAW10 compressed(6_10)
		//
		public const int RAW_COMPRESSED_10_6_10 = CSI_CMD_MASK + 246;

		//
		// RAW12 compressed(8_12)
		//
		public const int RAW_COMPRESSED_12_8_12 = CSI_CMD_MASK + 247;

		//
		// RAW12 compressed(7_12)
		//
		public const int RAW_COMPRESSED_12_7_12 = CSI_CMD_MASK + 248;

		//
		// RAW12 compressed(6_12)
		//
		public const int RAW_COMPRESSED_12_6_12 = CSI_CMD_MASK + 249;

		//
		// Send BTA
		//
		public const int SEND_BTA = 0x0100 + 2;

		//
		// Reset Trigger
		//
		public const int RESET_TRIGGER = 0x0100 + 4;

		//
		// Trigger 1
		//
		public const int TRIGGER1 = 0x0100 + 5;

		//
		// Trigger 2
		//
		public const int TRIGGER2 = 0x0100 + 6;

		//
		// Trigger 3
		//
		public const int TRIGGER3 = 0x0100 + 7;

		//
		// Escape
		//
		public const int ESCAPE = 0x0100 + 8;


		//
		// LP Delay
		//
		public const int LP_DELAY = 0x0100 + 9;


		//
		// ULPS
		//
		public const int ULPS = 0x0100 + 10;


		//
		// Wait For BTA
		//
		public const int WAIT_FOR_BTA = 0x0100 + 12;


		//
		// Clock On
		//
		public const int CLOCK_ON = 0x0100 + 13;


		//
		// Clock Off
		//
		public const int CLOCK_OFF = 0x0100 + 14;


		//
		// Wait ext event
		//
		public const int WAIT_EXT_EVENT = 0x0100 + 16;


		//
		// Insert Command Macro
		//
		public const int CMD_INSERTION_POINT = 0x0100 + 18;
		
		//
		// Assert Trigger
		//
		public const int ASSERT_TRIG = 0x0100 + 19;
		
		//
		// LP Delay to Position in HS clocks, replicate IDI bugs
		//
		public const int LP_DELAY_TO_POS = 0x0100 + 20;


		//
		// Mark Zero Position in HS clocks
		//
		public const int MARK_ZERO_POS = 0x0100 + 21;


		//
		// PRBS9 Sequence, the argument is one byte which contains the starting seed
		//
		public const int PRBS9_SEQ = 0x0100 + 22;
		
		//
		// PRBS11 Sequence, the argument is one byte which contains the starting seed
		//
		public const int PRBS11_SEQ = 0x0100 + 23;
		
		//
		// PRBS18 Sequence, the argument is one byte which contains the starting seed
		//
		public const int PRBS18_SEQ = 0x0100 + 24;
		
		//
		// TGR Data Sequence
		//
		public const int TGR_DATA_SEQ = 0x0100 + 25;
		
		//
		// TGR Bit Sequence
		//
		public const int TGR_BIT_SEQ = 0x0100 + 26;
		
		
		//
		// File Command, can be an HS or LP command
		//
		public const int FILE_COMMAND = 0x0100 + 28;
		
		//
		// Skew Calibration
		//
		public const int SKEW_CALIBRATION = 0x0100 + 29;

		
		
		//
		// LP Delay but the delay is in UI's
		//
		public const int LP_DELAY_UI = 0x0100 + 30; 
		
		//
		// LP Delay To Position, but delay is in UI's 
		//
		public const int LP_DELAY_TO_POS_UI = 0x0100 + 31;
		
		//
		// Repeat commands until Loop End Command
		//
		public const int LOOP_START = 0x0100 + 32;
		
		//
		// Repeat commands until Loop End Command
		//
		public const int LOOP_END = 0x0100 + 33;

		//
		// per generator script command
		//
		public const int PG_FILE = 0x0100 + 34;
		
		//
		// Responses
		//

		//
		// Generic Short Read Response Pkg (2 bytes)
		//
		public const int GENERIC_SHORT_READ_RESPONSE = 501;

		//
		// Generic Long Read Response Pkg (Long)
		//
		public const int GENERIC_LONG_READ_RESPONSE = 502;

		//
		// DCS Short Read Response Pkg (2 bytes)
		//
		public const int DCS_SHORT_READ_RESPONSE = 503;

		//
		// DCS Long Read Response Pkg (Long)
		//
		public const int DCS_LONG_READ_RESPONSE = 504;


		//
		// Error Report Pkg (4 bytes)
		//
		public const int ACK_AND_ERROR_REPORT = 505;


		//
		// Custom Long Command Pkg
		//
		public const int CUSTOM_LONG_COMMAND = 506;


		//
		// Custom Command Pkg
		//
		public const int CUSTOM_COMMAND = 508;


		//
		// RPC Script Command Pkg
		//
		public const int RPC_SCRIPT = 509;


		//	DSCK and Common commands
		public const int ENTER_IDLE_MODE = 57;
		/// <summary>
		/// These match the MIPI DCS opcodes in decimal. Example: SET_DISPLAY_ON is 41 = 0x29.
		/// </summary>
		public const int ENTER_INVERT_MODE = 33;
		public const int ENTER_NORMAL_MODE = 19;
		public const int ENTER_PARTIAL_MODE = 18;
		public const int ENTER_SLEEP_MODE = 16;
		public const int EXIT_IDLE_MODE = 56;
		public const int EXIT_INVERT_MODE = 32;
		public const int EXIT_SLEEP_MODE = 17;
		public const int NOP = 0;
		public const int SET_DISPLAY_OFF = 40;
		public const int SET_DISPLAY_ON = 41;
		public const int SET_TEAR_OFF = 52;
		public const int SOFT_RESET = 1;

		//	DSCK Only Commands
		public const int SET_ADDRESS_MODE = 54;
		public const int SET_3D_CONTROL = 61;
		public const int SET_GAMMA_CURVE = 38;
		public const int SET_PIXEL_FORMAT = 58;
		public const int SET_TEAR_ON = 53;
		public const int SET_VSYNC_TIMING = 64;
		public const int WRITE_CONTROL_DISPLAY = 83;
		public const int WRITE_POWER_SAVE = 85;

		//	DSCK Read Request Commands
		public const int GET_ADDRESS_MODE = 11;
		public const int GET_3D_CONTROL = 63;
		public const int GET_COMPRESSION_MODE = 3;
		public const int GET_BLUE_CHANNEL = 8;
		public const int GET_DIAGNOSTIC_RESULT = 15;
		public const int GET_DISPLAY_MODE = 13;
		public const int GET_GREEN_CHANNEL = 7;
		public const int GET_PIXEL_FORMAT = 12;
		public const int GET_POWER_MODE = 10;
		public const int GET_RED_CHANNEL = 6;
		public const int GET_SCANLINE = 69;
		public const int GET_SIGNAL_MODE = 14;
		public const int READ_DDB_CONTINUE = 168;
		public const int READ_DDB_START = 161;
		public const int READ_MEMORY_CONTINUE = 62;
		public const int READ_MEMORY_START = 46;
		public const int READ_PPS_CONTINUE = 169;
		public const int READ_PPS_START = 162;
		public const int GET_CABC_MIN_BRIGHTNESS = 95;
		public const int GET_CONTROL_DISPLAY = 84;
		public const int GET_DISPLAY_BRIGHTNESS = 82;
		public const int GET_ERROR_COUNT_ON_DSI = 5;
		public const int GET_IMAGE_CHECKSUM_CT = 21;
		public const int GET_IMAGE_CHECKSUM_RGB = 20;
		public const int GET_POWER_SAVE = 86;

		//	DSCK Write Commands
		public const int SET_SCROLL_START = 55;
		public const int SET_TEAR_SCANLINE = 68;

		public const int SET_COLUMN_ADDRESS = 42;
		public const int SET_PAGE_ADDRESS = 43;

		//	Not Yet Implemented On DSCK
		public const int SET_PARTIAL_ROWS = 48;
		public const int SET_PARTIAL_COLUMNS = 49;

		public const int SET_SCROLL_AREA = 51;

		public const int SET_CABC_MIN_BRIGHTNESS = 94;
		public const int SET_DISPLAY_BRIGHTNESS = 81;
		public const int WRITE_LUT = 45;
		public const int WRITE_MEMORY_CONTINUE = 60;
		public const int WRITE_MEMORY_START = 44;

	}

	/// <summary>
	/// Client side of the TCP remoting link to the DPhyGenCtlServer endpoint. Connect, Disconnect
	/// and RPCCommand share m_server and m_tcpChannel, and any failed call tears both down, so a
	/// caller must Connect again after an error.
	/// </summary>
	public class RPCClient
	{
		static int m_chanID = 0;
		public string m_hostName;
		private int m_clientID;
		private TcpChannel m_tcpChannel;
		private RPCServerInterface m_server;
		private float m_version = 1.0f;

		public RPCClient() {}

		public float GetVersion()
		{
			return m_version;
		}

		/// <summary>
		/// Returns 0 on success, the server's negative code if the handshake is refused, or -1 on
		/// any exception. Calling it while connected first detaches the old session. hostName must
		/// not be null, because Trim runs before the try.
		/// </summary>
		public int Connect(string hostName, int port)
		{
			int retVal = 0;
			if (m_hostName != null)  // we are already connected
			{
				Disconnect(true);
			}

			// An empty or blank name, or exactly "localhost" (case-sensitive), is replaced with
			// this machine's DNS name.
			if (hostName.Trim() == "" || hostName == "localhost")
			{
				hostName = Dns.GetHostName();
			}

			try
			{
				Dictionary<string, string> tcpProperties = new Dictionary<string, string>();
				// The static counter gives every channel a distinct name. Registering a second
				// channel with a name that is already registered makes remoting throw, which would
				// break a reconnect.
				tcpProperties.Add("name", "DPhyGenCtlTCPChan" + m_chanID++);


				// client-side chans
				m_tcpChannel = new TcpChannel(tcpProperties,
							   new BinaryClientFormatterSinkProvider(),
							   new BinaryServerFormatterSinkProvider());
				ChannelServices.RegisterChannel(m_tcpChannel, false);

				string serviceString = "tcp://" + hostName + ":" + port + "/DPhyGenCtlServer";
				// GetObject only builds a proxy and does not contact the server, so an unreachable
				// host first shows up as an exception from the handshake call below.
				m_server = (RPCServerInterface)Activator.GetObject(typeof(RPCServerInterface), serviceString);
				// Handshake: command 100001 returns the new client id, or a negative error. On a
				// reconnect the previous m_clientID is what gets passed here.
				retVal = m_server.RPCCmd(m_clientID, 100001);
				if (retVal < 0)
				{
					Disconnect(false);
					return retVal;
				}
				else
				{
					m_clientID = retVal;
				}
						
				// m_hostName is set only after a successful handshake. Connect uses it as the
				// "already connected" flag, so it must stay null on every failure path.
				m_hostName = hostName;
				retVal = 0;
			}
			catch (System.Exception e)
			{
				Console.WriteLine(e.ToString());
				// Here there is no detach, since no session is known to exist. This only releases
				// the channel.
				Disconnect(false);
				retVal = -1;
			}
			return retVal;
		}

		public void Disconnect()
		{
			Disconnect(true);
		}

		/// <summary>
		/// With detach, command 100002 is sent first to release the client id. Each step has its
		/// own try, so the channel is still unregistered when the server is unreachable, or when
		/// m_server is null because no Connect succeeded.
		/// </summary>
		public void Disconnect(bool detach)
		{
			try
			{
				if (detach)
				{
					m_server.RPCCmd(m_clientID, 100002);
				}
			}
			catch { }
			try
			{
				if (m_tcpChannel != null)
				{
					m_tcpChannel.StopListening(null);
					ChannelServices.UnregisterChannel(m_tcpChannel);
				}
			}
			catch { }
			// Fields are cleared unconditionally, so RPCCommand reports NO_SERVER_CONNECTION until
			// the next Connect.
			m_tcpChannel = null;
			m_hostName = null;
			m_server = null;
		}

		public int RPCCommand(int cmd)
		{
			return RPCCommand(cmd, null);
		}

		public int RPCCommand(int cmd, byte[] args)
		{
			byte[] resp = null;
			return RPCCommand(cmd, args, ref resp);
		}

		/// <summary>
		/// Returns the server's result, -10004 when not connected, or -100000 when the remote call
		/// throws. A throw also drops the connection without detaching.
		/// </summary>
		public int RPCCommand(int cmd, byte[] args, ref byte[] resp)
		{
			int retVal = 0;
			if (m_server == null)
			{
				return (int)RPCBaseErr.NO_SERVER_CONNECTION;
			}
			try
			{

				retVal = m_server.RPCCmd(m_clientID, cmd, args, ref resp);
			}
			catch
			{
				Disconnect(false);
				return (int)RPCBaseErr.RPC_FAILED;
			}
			return retVal;
			
		}

	}

	/// <summary>
	/// The Guid is this class's COM identity. COM clients registered against it stop resolving if
	/// it changes.
	/// </summary>
	[ComVisible(true)]
	[Guid("875B8DA1-AD2D-4c5b-A428-73699D315626"), ClassInterface(ClassInterfaceType.None)]
	public class DPhyGenCtlRPCClient : RPCClient, IDPhyGenCtlRPCClientInterface
	{
		public DPhyGenCtlRPCClient() : base() {}

		/// <summary>
		/// Runs on the finalizer thread and still tries the detach round trip. Its failures are
		/// swallowed inside Disconnect.
		/// </summary>
		~DPhyGenCtlRPCClient()
		{
			Disconnect();
		}

		private void ParseResponse(byte[] resp, ref string errMsg, ref string statusMsg)
		{
			errMsg = "";
			statusMsg = "";
			Marshal.ParseArgs<string, string>(resp, ref errMsg, ref statusMsg);
		}

		/// <summary>
		/// The messages are reset to "" before parsing. A negative result from the typed parse
		/// triggers a second parse that fills only errMsg and statusMsg, leaving respVal as the
		/// failed parse left it.
		/// </summary>
		private void ParseResponse<T>(byte[] resp, ref T respVal, ref string errMsg, ref string statusMsg)
		{
			errMsg = "";
			statusMsg = "";
			int result = Marshal.ParseArgs<T, string, string>(resp, ref respVal, ref errMsg, ref statusMsg);
			if (result < 0) // if parsing error, attempt error-only parse
				Marshal.ParseArgs<string, string>(resp, ref errMsg, ref statusMsg);
		}

		/// <summary>
		/// Bytes that BinaryWriter.Write(string) takes for s: its length, seven bits a byte, then
		/// its ASCII bytes.
		/// </summary>
		private static int StringSize(string s)
		{
			// Example: a 200-character string gives n = 200, size = 201, then 200 >> 7 = 1 adds
			// one prefix byte, for 202 in all. Strings of up to 127 characters take length + 1.
			int n = System.Text.Encoding.ASCII.GetByteCount(s);
			int size = n + 1;
			for (n >>= 7; n != 0; n >>= 7)
				size++;
			return size;
		}

		public int RPCCmd(int cmdCode, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] resp = null;
			retVal = RPCCommand(cmdCode, null, ref resp);
			ParseResponse(resp, ref errMsg, ref statusMsg);
			return retVal;
		}

		public int RPCCmdI(int cmdCode, int arg1, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int>(cmdCode, arg1, ref errMsg, ref statusMsg);
		}

		public int RPCCmdF(int cmdCode, float arg1, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<float>(cmdCode, arg1, ref errMsg, ref statusMsg);
		}

		public int RPCCmdS(int cmdCode, string arg1, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<string>(cmdCode, arg1, ref errMsg, ref statusMsg);
		}
		public int RPCCmdII(int cmdCode, int arg1, int arg2, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, int>(cmdCode, arg1, arg2, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIF(int cmdCode, int arg1, float arg2, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, float>(cmdCode, arg1, arg2, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIS(int cmdCode, int arg1, string arg2, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, string>(cmdCode, arg1, arg2, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIII(int cmdCode, int arg1, int arg2, int arg3, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, int, int>(cmdCode, arg1, arg2, arg3, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIIS(int cmdCode, int arg1, int arg2, string arg3, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, int, string>(cmdCode, arg1, arg2, arg3, ref errMsg, ref statusMsg);
		}

		public int RPCCmdSIS(int cmdCode, string arg1, int arg2, string arg3, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<string, int, string>(cmdCode, arg1, arg2, arg3, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIIBA(int cmdCode, int arg1, int arg2, byte[] arg3, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, int, byte[]>(cmdCode, arg1, arg2, arg3, ref errMsg, ref statusMsg);
		}

		public int RPCCmdIISS(int cmdCode, int arg1, int arg2, string arg3, string arg4, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<int, int, string, string>(cmdCode, arg1, arg2, arg3, arg4, ref errMsg, ref statusMsg);
		}

		public int RPCCmdSISI(int cmdCode, string arg1, int arg2, string arg3, int arg4, ref string errMsg, ref string statusMsg)
		{
			return RPCCmd<string, int, string, int>(cmdCode, arg1, arg2, arg3, arg4, ref errMsg, ref statusMsg);
		}

		public int RPCQueryIRetS(int cmdCode, int arg1, ref string respVal, ref string errMsg, ref string statusMsg)
		{
			return RPCQuery<int, string>(cmdCode, arg1, ref respVal, ref errMsg, ref statusMsg);
		}

		public int RPCQuerySRetS(int cmdCode, string arg1, ref string respVal, ref string errMsg, ref string statusMsg)
		{
			return RPCQuery<string, string>(cmdCode, arg1, ref respVal, ref errMsg, ref statusMsg);
		}

		public int RPCQueryRetBA(int cmdCode, ref byte[] respVal, ref string errMsg, ref string statusMsg)
		{
			return RPCQuery<byte[]>(cmdCode, ref respVal, ref errMsg, ref statusMsg);
		}

		public int RPCQueryRetIA(int cmdCode, ref int[] respVal, ref string errMsg, ref string statusMsg)
		{
			return RPCQuery<int[]>(cmdCode, ref respVal, ref errMsg, ref statusMsg);
		}

		/// <summary>
		/// Returns -5000 before anything is sent if the arguments cannot be marshalled. In that
		/// case errMsg and statusMsg keep the caller's values. Otherwise the response is parsed
		/// even when the command failed.
		/// </summary>
		public int RPCCmd<T1>(int cmdCode, T1 arg1, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1>(arg1, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			ParseResponse(resp, ref errMsg, ref statusMsg);
			return retVal;
		}

		public int RPCCmd<T1, T2>(int cmdCode, T1 arg1, T2 arg2, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1, T2>(arg1, arg2, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			ParseResponse(resp, ref errMsg, ref statusMsg);
			return retVal;
		}

		public int RPCCmd<T1, T2, T3>(int cmdCode, T1 arg1, T2 arg2, T3 arg3, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1, T2, T3>(arg1, arg2, arg3, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			ParseResponse(resp, ref errMsg, ref statusMsg);
			return retVal;
		}

		public int RPCCmd<T1, T2, T3, T4>(int cmdCode, T1 arg1, T2 arg2, T3 arg3, T4 arg4, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1, T2, T3, T4>(arg1, arg2, arg3, arg4, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			ParseResponse(resp, ref errMsg, ref statusMsg);
			return retVal;
		}

		/// <summary>
		/// A transport error returns before parsing, leaving respVal, errMsg and statusMsg
		/// untouched.
		/// </summary>
		public int RPCQuery<T1>(int cmdCode, ref T1 respVal, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] resp = null;
			retVal = RPCCommand(cmdCode, null, ref resp);
			if (retVal < 0) // if error, pass to caller with default code
				return retVal;
			// Two-stage parse: first the payload as a byte array plus the two messages, then the
			// payload alone into T1.
			byte[] respBA = new byte[0];
			ParseResponse(resp, ref respBA, ref errMsg, ref statusMsg);
			retVal = Marshal.ParseArgs<T1>(respBA, ref respVal);
			if (retVal < 0) // if error, pass to caller with default code
				return retVal;
			return retVal;
		}

		public int RPCQuery<T1, T2>(int cmdCode, T1 arg1, ref T2 respVal, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1>(arg1, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			if (retVal < 0) // if error, pass to caller with default code
				return retVal;
			byte[] respBA = new byte[0];
			ParseResponse(resp, ref respBA, ref errMsg, ref statusMsg);
			retVal = Marshal.ParseArgs<T2>(respBA, ref respVal);
			if (retVal < 0) // if error, pass to caller with default code
				return retVal;
			return retVal;
		}

        /// <summary>
        /// Unlike the other query overloads, this one parses the response straight into T3, with no
        /// byte-array stage. It also parses even when the command returned an error.
        /// </summary>
        public int RPCQuery<T1, T2, T3>(int cmdCode, T1 arg1, T2 arg2, ref T3 respVal, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] args, resp = null;
			retVal = Marshal.MarshalArgs<T1, T2>(arg1, arg2, out args);
			if (retVal < 0) // if error, pass to caller with default code
				return -5000;
			retVal = RPCCommand(cmdCode, args, ref resp);
			ParseResponse(resp, ref respVal, ref errMsg, ref statusMsg);
			return retVal;
		}


		/// <summary>
		/// Sends one MIPI command as server command 1. The payload is seven 32-bit ints, then fn as
		/// a length-prefixed ASCII string, then the raw data bytes.
		/// </summary>
		public int MIPICmd(int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3, string fn, byte[] data, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] resp = null;
			// Every CSI code (0x500) also has the 0x400 bit set, so both DSI and CSI codes pass
			// the first test. The 0x0100-based control codes pass neither and get no VC.
			if ((cmdCode & RPCDefs.DSI_CMD_MASK) == RPCDefs.DSI_CMD_MASK || (cmdCode & RPCDefs.CSI_CMD_MASK) == RPCDefs.CSI_CMD_MASK)
			{
				// The virtual channel goes into bits 6-7. Example: DCS_LONG_WRITE 0x439 with VC =
				// 2 gives 0x439 | 0x80 = 0x4B9. VC is masked, not checked, so VC = 5 lands on
				// channel 1.
				cmdCode |= ((VC & 3) << 6);
			}
			// The size must equal exactly what the writer emits, because a MemoryStream over a
			// fixed array cannot grow. Adding a field without updating this makes the writes
			// throw, and the catch then returns -5000. fn must not be null; pass "" for no file.
			// Example: fn = "a.bin" gives 28 + 6 = 34 bytes plus data.
			int len = sizeof(int) * 7 + StringSize(fn);
			if (data != null)
				len += data.Length;
			try
			{
				// ASCII here must match the ASCII count in StringSize. Non-ASCII characters are
				// written as one byte each, so the count still matches.
				byte[] args = new byte[len];
				MemoryStream stream = new MemoryStream(args);
				BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII);

				// The write order is the payload layout. Reordering these writes changes the
				// message the server receives.
				writer.Write(cmdCode);
				writer.Write(DCSCmdCode);
				writer.Write(BTA ? 1 : 0);
				writer.Write(DTMode);
				writer.Write(arg1);
				writer.Write(arg2);
				writer.Write(arg3);
				writer.Write(fn);
				// Write(byte[]) adds no length prefix, so data runs to the end of the buffer and
				// its length is implied by the total size.
				if (data != null) { writer.Write(data); }
				writer.Close();
				stream.Close();
				retVal = RPCCommand(1, args, ref resp);
				ParseResponse(resp, ref errMsg, ref statusMsg);
				return retVal;
			}
			catch
			{
				return -5000;
			}
		}


        /// <summary>
        /// Same payload as MIPICmd, but with cmdName written first as an extra string, sent as
        /// server command 2. cmdName must not be null either.
        /// </summary>
        public int AddMIPICmd(string cmdName, int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3, string fn, byte[] data, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] resp = null;
			if ((cmdCode & RPCDefs.DSI_CMD_MASK) == RPCDefs.DSI_CMD_MASK || (cmdCode & RPCDefs.CSI_CMD_MASK) == RPCDefs.CSI_CMD_MASK)
			{
				cmdCode |= ((VC & 3) << 6);
			}
			// Example: cmdName = "init" (5 bytes) and fn = "" (1 byte) give 28 + 1 + 5 = 34 bytes
			// plus data.
			int len = sizeof(int) * 7 + StringSize(fn) + StringSize(cmdName);
			if (data != null)
				len += data.Length;
			try
			{
				byte[] args = new byte[len];
				MemoryStream stream = new MemoryStream(args);
				BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII);

				writer.Write(cmdName);
				writer.Write(cmdCode);
				writer.Write(DCSCmdCode);
				writer.Write(BTA ? 1 : 0);
				writer.Write(DTMode);
				writer.Write(arg1);
				writer.Write(arg2);
				writer.Write(arg3);
				writer.Write(fn);
				if (data != null) { writer.Write(data); }
				writer.Close();
				stream.Close();
				retVal = RPCCommand(2, args, ref resp);
				ParseResponse(resp, ref errMsg, ref statusMsg);
				return retVal;
			}
			catch
			{
				return -5000;
			}
		}


        /// <summary>
        /// Sent as server command 4. The payload is the same as MIPICmd's, with customECC,
        /// customCRC, errByteOff and errByteMask added after arg3, making eleven ints before fn.
        /// </summary>
        public int ImpairedMIPICmd(int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3, int customECC, int customCRC, int errByteOff, int errByteMask, string fn, byte[] data, ref string errMsg, ref string statusMsg)
		{
			int retVal;
			byte[] resp = null;
			// This test is stricter than MIPICmd's: bits 8 and up must equal exactly 0x400 or
			// 0x500. Only then is VC checked and applied.
			if ((((cmdCode) & ~0xFF) == RPCDefs.DSI_CMD_MASK) || (((cmdCode) & ~0xFF) == RPCDefs.CSI_CMD_MASK))
			{
				// Out-of-range VC is rejected here rather than masked. The call returns -108 with
				// errMsg set and statusMsg untouched, and nothing is sent.
				if (VC < 0 || VC > 3)
				{
                    errMsg = string.Format("VC out of range ({0})", VC);
					return -108;
				}
				cmdCode |= ((VC & 3) << 6);
			}
			// Example: eleven ints take 44 bytes, and fn = "x" adds 2, for 46 bytes plus data.
			int len = sizeof(int) * 11 + StringSize(fn);
			if (data != null)
				len += data.Length;
			try
			{
				byte[] args = new byte[len];
				MemoryStream stream = new MemoryStream(args);
				BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII);
				
				writer.Write(cmdCode);
				writer.Write(DCSCmdCode);
				writer.Write(BTA ? 1 : 0);
				writer.Write(DTMode);
				writer.Write(arg1);
				writer.Write(arg2);
				writer.Write(arg3);
				writer.Write(customECC);
				writer.Write(customCRC);
				writer.Write(errByteOff);
				writer.Write(errByteMask);
				writer.Write(fn);
				if (data != null) { writer.Write(data); }
				
				writer.Close();
				stream.Close();
				retVal = RPCCommand(4, args, ref resp);
				ParseResponse(resp, ref errMsg, ref statusMsg);
				return retVal;
			}
			catch
			{
				return -5000;
			}
		}
	}

	/// <summary>
	/// Proxy type for the remote object. The -1 bodies are never run for a proxy from
	/// Activator.GetObject, because calls on it go to the server.
	/// </summary>
	public class RPCServerInterface : MarshalByRefObject
	{
		public int RPCCmd(int clientID, int cmd, byte[] buf, ref byte[] resp) { return -1; }
		public int RPCCmd(int clientID, int cmd, byte[] buf) { return -1; }
		public int RPCCmd(int clientID, int cmd) { return -1; }
	}
	public class RPCBaseErr
	{
		/// <summary>
		/// 0x186A0 is 100000, so these four codes are -100000 through -100003.
		/// </summary>
		public const int RPC_FAILED = -(0x186A0);
		public const int NOT_LICENSED = -(0x186A1);
		public const int SERVER_BUSY = -(0x186A2);
		public const int NO_CALLBACK = -(0x186A3);
		/// <summary>
		/// -(10000 + 4) = -10004, which lies outside the -1000xx range above.
		/// </summary>
		public const int NO_SERVER_CONNECTION = -(0x2710 + 4);
	}

}
