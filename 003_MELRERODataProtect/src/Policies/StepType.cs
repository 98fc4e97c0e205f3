/*
 * Step kinds PreStep, Normal and PostStep, with None (0) for no kind.
 */
namespace MELRERO.Data.Protect.Policies
{
    public enum StepType
    {
        None = 0,
        PreStep = 1,
        Normal = 2,
        PostStep = 3
    }
}
