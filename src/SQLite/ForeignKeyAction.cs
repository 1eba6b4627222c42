/*
 * Actions a foreign key can take when its parent row changes.
 */
namespace SQLite
{
    public enum ForeignKeyAction
    {
        NoAction,
        Restrict,
        SetNull,
        SetDefault,
        Cascade
    }
}
