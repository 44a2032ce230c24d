// Stand-in for the COM stream an FDT frame hands to IDtmImportExport.Export (the host's, which can't be had
// here): it writes into a file stream; the DTM calls only Write and Stat.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FdtFrame
{
    public sealed class ExportStream : UCOMIStream
    {
        private readonly Stream stream;

        public ExportStream(Stream stream)
        {
            this.stream = stream;
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        /// <summary>
        /// Fills only type and size and ignores grfStatFlag, whereas a real COM stream's Stat also
        /// reports name, times and mode.
        /// </summary>
        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG { type = 2, cbSize = stream.Length };
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead) { throw new NotSupportedException(); }
        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { throw new NotSupportedException(); }
        public void SetSize(long libNewSize) { throw new NotSupportedException(); }
        public void CopyTo(UCOMIStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(int grfCommitFlags) { stream.Flush(); }
        public void Revert() { throw new NotSupportedException(); }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void Clone(out UCOMIStream ppstm) { throw new NotSupportedException(); }
    }
}
