using System;

namespace CSIVideoPlayer
{
    /// <summary>
    /// The player's settings, saved and loaded as a whole in .cfg files. The fields with two
    /// entries hold Frame1 and Frame2.
    /// </summary>
    [Serializable]
    public class Settings
    {
        public int port = CSIVideoPlayerForm.SERVER_PORT;
        public int[] VC = { 0, 1 };
        public int[] videoFormat = { 0x24, 0x24 };
        public bool[] UseLSLE = { false, false };
        public string[] imageFn = { "", "" };
        public int[] hact = { 640, 640 };
        public int[] hblank = { 160, 160 };
        public int[] vact = { 480, 480 };
        public int[] vblank = { 20, 20 };
        public int seqFormat = 0;
        public bool equalLines = false;
        public bool separateFSFE = false;
        public bool quantLineLength = false;
        public bool clockOffDuringBlanking = false;
        public bool loopFrames = false;
        /// HS rate in bits per second.
        public float hsFreq = 8.0e8f;
        /// Lane count, 1..4.
        public int laneCnt = 4;

        /// Derived by DeriveSettings before each send.
        public int frameCnt = 1;
        public int[] rpcVideoCmd = new int[2];
        public int[] bitsPerPix = new int[2];
        public int[] bitsPerLine = new int[2];
        public int[] bytesPerLinePerLane = new int[2];
        public int[] activeLineLenInBytes = new int[2];

        /// Measured by DeriveSettings, in UI per lane.
        public int shortPktUIPerLane;
        public int clkOnUIPerLane;
        public int clkOffUIPerLane;
    }
}
