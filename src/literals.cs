namespace Telvovio.Gin.Client
{
    /// <summary>
    /// Enumeration od access rights to edit notes in the archive
    /// </summary>
    public enum GNotePermissionsEnum
    {
        /// <summary>
        /// No permissions
        /// </summary>
        None = 0,
        /// <summary>
        /// Permissions to edit the note
        /// </summary>
        Update = 1,
        /// <summary>
        /// Permissions to remove the note
        /// </summary>
        Remove = 2
    }

    /// <summary>
    /// Enumeration od access rights to edit notes in the archive
    /// </summary>
    public enum GNotePriviledgesEnum
    {
        /// <summary>
        /// Access rights to edit all notes in the archive
        /// </summary>
        All = 0,
        /// <summary>
        /// Access rights to edit own notes in the archive
        /// </summary>
        AllOwn = 10,
        /// <summary>
        /// Access rights to edit the last note in the archive
        /// </summary>
        Last = 20,
        /// <summary>
        /// Access rights to edit the last own note in the archive only, but if own note
        /// is not in the end (order), then is a new record created
        /// </summary>
        LastOwn = 30,
        /// <summary>
        /// No access rights to edit the note in the archive
        /// </summary>
        None = 40,
        /// <summary>
        /// Access rights to edit the last note in the archive only, but if own note
        /// is not in the end (order), then is a new record created. Contact cannot be deleted when onwer is in and source is archive (document) or state reminder
        /// </summary>
        LastOwnRestrictDelete = 50

    }
}
