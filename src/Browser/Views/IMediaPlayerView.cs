/*
 * A media player view with a single Play method.
 */
namespace Lanrabex.Browser.Views {
	public interface IMediaPlayerView
    {
        void Play();
    }
}
