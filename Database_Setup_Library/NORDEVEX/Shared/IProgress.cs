/*
 * Declares a contract for reporting progress as a value against a maximum, with message, step and
 * reset.
 */
namespace NORDEVEX.Shared
{
    public interface IProgress
    {
        int Value { get; set; }
        int Maximum { get; set; }
        string Message { get; set; }
        bool IsProgress { get; set; }
        void PerformStep();
        void Reset();
    }
}
