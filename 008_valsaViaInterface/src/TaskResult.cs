namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TaskResult; the first member (0) is the default. Members that several callers name
    /// differently share one value.
    /// </summary>
    public enum TaskResult
    {
        Success,
        Failure,
        UserCanceled,
        Exception = Failure,
    }
}
