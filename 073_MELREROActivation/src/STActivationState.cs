namespace MELRERO.Activation
{
    /// <summary>
    /// Activation state
    /// </summary>
    internal enum STActivationState
    {
        /// <summary>
        /// Licensing is in an uncertain state
        /// </summary>
        Undefined,
        /// <summary>
        /// The software is unlicensed and it is within the evaluation
        /// </summary>        
        Trial,
        /// <summary>
        /// The software has no license and needs to be activated
        /// </summary>
        ActivationRequired,
        /// <summary>
        /// Activation is valid and has not expired
        /// </summary>
        Valid,
        /// <summary>
        /// License or trial period expired 
        /// </summary>
        Expired,
        /// <summary>
        /// There was an error trying to obtain an Activation state
        /// </summary>
        Error
    }
}
