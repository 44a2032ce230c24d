/*
 * Tracks which request is pending: none (0), read (1) or write (2).
 */
namespace DRAVEVIO.DTM500.Library
{
    enum PendingRequest
    {
        REQ_NONE = 0,
        REQ_READ = 1,
        REQ_WRITE = 2
    }
}
