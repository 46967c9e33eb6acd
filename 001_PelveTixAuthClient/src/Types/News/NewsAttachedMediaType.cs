/*
 * Flags for attached media; values start at 2, so Photo | Video is 6.
 */
using System;

namespace PelveTix.Auth.Client.Types.News
{
    [Flags]
    public enum NewsAttachedMediaType : int
    {
        None = 0x0,

        Photo = 1 << 1, // 2
        Video = 1 << 2 // 4
    }
}
