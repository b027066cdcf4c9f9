// Stand-in for the VFX animation: it keeps its last call.
namespace ZalmeNo.Tools.Anims.VFX
{
    public class AxAnim
    {
        public bool IsPlaying { get; private set; }

        public void Play() => IsPlaying = true;
        public void Stop() => IsPlaying = false;
    }
}
