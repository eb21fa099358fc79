/*
 * Declares a progress counter with Min and Max bounds, a current value, stepping by one or more,
 * reset and status text.
 */
namespace valsaVia.Interface
{
    public interface IProgressUpdater
    {
        int Max { get; set; }
        int Min { get; set; }

        int CurrentProgress { get; set; }

        void Increase();
        void IncreaseBy(int value);

        void Reset();

        void ShowStatus(string info);
    }
}
