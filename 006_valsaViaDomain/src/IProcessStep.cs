/*
 * Declares a unit of work whose Process call returns a ProcessStepResult.
 */
namespace valsaVia.Domain
{
    public interface IProcessStep
    {
        ProcessStepResult Process();
    }
}
