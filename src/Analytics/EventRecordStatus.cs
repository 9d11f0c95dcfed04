/*
 * Serializable outcome codes; Failed is zero, so an unset value reads Failed.
 */
namespace Analytics
{
[System.Serializable]
public enum EventRecordStatus
{
    Failed,  
    Recorded,
    UniqueCountExceeded,
    ParamsCountExceeded,
    LogCountExceeded,
    LoggingDelayed
};
}
