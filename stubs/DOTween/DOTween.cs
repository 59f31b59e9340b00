// Stands in for DOTween's static entry points (DOTween, DOVirtual), Ease and TweenCallback.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InOutSine, OutQuad }

    public static class DOTween
    {
        public static void Init()
        {
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenRunner.Kill(targetOrId, complete);
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// This stub drops ignoreTimeScale, whereas real DOTween honors it and defaults to unscaled
        /// time.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return new Tweener(null, delay, () => k => { }).OnComplete(callback);
        }
    }
}
