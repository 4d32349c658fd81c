// Stand-in for PlayFab UUnit's test outcome values.
namespace PlayFab.UUnit
{
    public enum UUnitFinishState
    {
        PASSED,
        FAILED,
        SKIPPED
    }
}
