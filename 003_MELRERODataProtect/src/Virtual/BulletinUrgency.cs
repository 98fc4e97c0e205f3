namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines values that indicate how quickly a bulletin should be deploeyd to a virtual machine.
    /// </summary>

    public enum BulletinUrgency
    {
        /// <summary>
        /// Reserved for itnernal use.
        /// </summary>
        None = 0,

        /// <summary>
        /// The urgency is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The bulletin addresses an urgent issue such as a security risk, and been related to more than one technical driver.
        /// </summary>
        Critical,

        /// <summary>
        /// The bulletin addresses an urgent issue such as a security risk focused in a single technical driver.
        /// </summary>
        Important,

        /// <summary>
        /// The bulletin addresses a large-scale reliability issue or protects against publicy known security issue.
        /// </summary>
        Moderate,

        /// <summary>
        /// The bulletin is nonrebootable or describes an uncommon issue.
        /// </summary>
        Low,
        NotApplicable,
    } //End enum BulletinUrgency
}
