using System;
using DPhyGenCtlRPC;

namespace CSIVideoPlayer
{
    /// <summary>
    /// The CSI-2 pixel stream formats the player offers. A format is the CSI-2 data type code;
    /// its RPC command is RPCDefs.CSI_CMD_MASK plus that code (the PIXEL_STREAM_* constants).
    /// </summary>
    public static class CSI
    {
        public static int[] Formats = {
            0x1A, 0x1E, 0x1F, 0x20, 0x21, 0x22, 0x23, 0x24, 0x28, 0x29, 0x2A, 0x2B, 0x2C, 0x2D };

        /// Names and bits per pixel, in the order of Formats.
        private static string[] m_names = {
            "YUV420L_8", "YUV422_8", "YUV422_10", "RGB444", "RGB555", "RGB565", "RGB666", "RGB888",
            "RAW6", "RAW7", "RAW8", "RAW10", "RAW12", "RAW14" };
        private static int[] m_bitsPerPixel = { 12, 16, 20, 16, 16, 16, 18, 24, 6, 7, 8, 10, 12, 14 };

        public static string CSIVideoCmdString(int videoCmd)
        {
            return m_names[Array.IndexOf(Formats, videoCmd)];
        }

        public static int CSIVideoCmdToRPCCmd(int videoCmd)
        {
            return RPCDefs.CSI_CMD_MASK + videoCmd;
        }

        public static int CSIVideoCmdBitsPerPixel(int videoCmd)
        {
            return m_bitsPerPixel[Array.IndexOf(Formats, videoCmd)];
        }
    }
}
