/*
 * Lists the situations the CM state display can be switched to.
 */
namespace DRAVEVIO.DTM500.Library
{
 public enum EnmCMEvent                 //!< CM Dispaly Events
    {
        CMEventRecordError,
        CMEventRecordErrorCyclic,
        CMEventSequenceStart,
        CMEventSequenceAdjust
    };
}
