/*
 * Lists the playback states of a song: paused, playing or stopped.
 */
namespace BlazeIt
{
    enum SongState
    {
        Paused,
        Playing,
        Stopped,
    }
}
