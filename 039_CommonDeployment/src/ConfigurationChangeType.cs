/*
 * Three choices with the values 0, 1 and 2, which the deployment schema copies as an enumeration.
 */
namespace Common.Deployment
{
    public enum ConfigurationChangeType
    {
        Immediate,
        UserLogon,
        ComputerStart
    }
}
