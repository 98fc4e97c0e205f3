/*
 * Declares the handler signature: a sender object plus CustomHashBehaviourArgs.
 */
using System.Runtime.CompilerServices;

namespace Common.Deployment
{
    public delegate void onCustomHashBehaviour(object sender, CustomHashBehaviourArgs theArgs);
}
