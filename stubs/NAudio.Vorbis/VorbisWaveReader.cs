// Stand-in for NAudio.Vorbis's VorbisWaveReader: that package is not served here.
// Debug_Data only declares fields of this type and calls none of its members.
namespace NAudio.Vorbis
{
    public class VorbisWaveReader
    {
    }
}
