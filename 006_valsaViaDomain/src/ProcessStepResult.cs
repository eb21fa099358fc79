namespace valsaVia.Domain
{
    /// <summary>
    /// Outcome of one processing step.
    /// </summary>
    public enum ProcessStepResult
    {
        Succeeded,
        Failed,
        Canceled
    }
}
