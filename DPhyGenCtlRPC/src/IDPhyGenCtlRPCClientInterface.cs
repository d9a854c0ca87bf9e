/*
 * Declares a COM-visible client contract. Apart from Connect and Disconnect, every method sends an
 * int cmdCode with typed arguments and returns an int, with error and status text passed back
 * through ref strings. Members fall into fixed-signature commands, queries that also return a
 * value through a ref parameter, generic forms of both, and commands with a MIPI-specific
 * parameter list.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;

namespace DPhyGenCtlRPC
{
    /// <summary>
    /// The fixed Guid is the interface's COM identity. Changing it, or reordering or inserting
    /// members (which shifts vtable slots), breaks COM clients built against the existing layout.
    /// </summary>
    [Guid("28497F60-C3A9-4f98-9350-0F9A0991234A")]
    [ComVisible(true)]
    public interface IDPhyGenCtlRPCClientInterface
    {
        int Connect(string hostName, int port);
        void Disconnect();   

        int RPCCmd(int cmdCode, ref string errMsg, ref string statusMsg);   
        int RPCCmdI(int cmdCode, int arg1, ref string errMsg, ref string statusMsg);
        int RPCCmdF(int cmdCode, float arg1, ref string errMsg, ref string statusMsg);
        int RPCCmdS(int cmdCode, string arg1, ref string errMsg, ref string statusMsg);
        int RPCCmdII(int cmdCode, int arg1, int arg2, ref string errMsg, ref string statusMsg);
        int RPCCmdIF(int cmdCode, int arg1, float arg2, ref string errMsg, ref string statusMsg);
        int RPCCmdIS(int cmdCode, int arg1, string arg2, ref string errMsg, ref string statusMsg);           
        int RPCCmdIII(int cmdCode, int arg1, int arg2, int arg3, ref string errMsg, ref string statusMsg);
        int RPCCmdIIS(int cmdCode, int arg1, int arg2, string arg3, ref string errMsg, ref string statusMsg);
        int RPCCmdSIS(int cmdCode, string arg1, int arg2, string arg3, ref string errMsg, ref string statusMsg);
        int RPCCmdIIBA(int cmdCode, int arg1, int arg2, byte[] arg3, ref string errMsg, ref string statusMsg);
        int RPCCmdIISS(int cmdCode, int arg1, int arg2, string arg3, string arg4, ref string errMsg, ref string statusMsg);
        int RPCCmdSISI(int cmdCode, string arg1, int arg2, string arg3, int arg4, ref string errMsg, ref string statusMsg);

        /// <summary>
        /// Queries add a respVal ref parameter after the inputs. RetS returns a string, RetBA
        /// returns a byte[] and RetIA returns an int[].
        /// </summary>
        int RPCQueryIRetS(int cmdCode, int arg1, ref string respVal, ref string errMsg, ref string statusMsg);           
        int RPCQuerySRetS(int cmdCode, string arg1, ref string respVal, ref string errMsg, ref string statusMsg);           
        int RPCQueryRetBA(int cmdCode, ref byte[] respVal, ref string errMsg, ref string statusMsg);
        int RPCQueryRetIA(int cmdCode, ref int[] respVal, ref string errMsg, ref string statusMsg);  

        /// <summary>
        /// These generic overloads mirror the fixed-type variants. COM has no generic methods, so
        /// COM callers need the typed versions.
        /// </summary>
        int RPCCmd<T1>(int cmdCode, T1 arg1, ref string errMsg, ref string statusMsg);
        int RPCCmd<T1,T2>(int cmdCode, T1 arg1, T2 arg2, ref string errMsg, ref string statusMsg);          
        int RPCCmd<T1, T2, T3>(int cmdCode, T1 arg1, T2 arg2, T3 arg3, ref string errMsg, ref string statusMsg);          
        int RPCCmd<T1, T2, T3, T4>(int cmdCode, T1 arg1, T2 arg2, T3 arg3, T4 arg4, ref string errMsg, ref string statusMsg);          

        int RPCQuery<T1>(int cmdCode, ref T1 respVal, ref string errMsg, ref string statusMsg);
        int RPCQuery<T1, T2>(int cmdCode, T1 arg1, ref T2 respVal, ref string errMsg, ref string statusMsg);          
        int RPCQuery<T1, T2, T3>(int cmdCode, T1 arg1, T2 arg2, ref T3 respVal, ref string errMsg, ref string statusMsg);   

        int MIPICmd(int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3,           
                                string fn, byte[] data, ref string errMsg, ref string statusMsg);          
        /// <summary>
        /// AddMIPICmd takes the same parameters as MIPICmd, preceded by a cmdName string.
        /// </summary>
        int AddMIPICmd(string cmdName, int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3,           
                                string fn, byte[] data, ref string errMsg, ref string statusMsg);          
        /// <summary>
        /// ImpairedMIPICmd inserts four extra int parameters between arg3 and fn, before the shared
        /// fn, data, errMsg and statusMsg tail.
        /// </summary>
        int ImpairedMIPICmd(int cmdCode, int DCSCmdCode, bool BTA, int DTMode, int VC, int arg1, int arg2, int arg3,
                                int customPHCRC, int customCRC, int errByteOff, int errByteMask, string fn, byte[] data, ref string errMsg, ref string statusMsg);
    }  
}
