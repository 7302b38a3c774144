using System.IO;

namespace MediaLib
{
    /// <summary>Buffer of received talk audio waiting to be played: written at the end, read from the front.</summary>
    public class WaveOutStream : MemoryStream
    {
        public WaveOutStream(int capacity) : base(capacity) { }
    }
}
