/*
 * Declares three small enums: sort direction, query kind, and a one-member validation strategy.
 */
namespace Shared.Sqlite.EntityFramework
{
    public enum EDbOrderBy
    {
        Ascending,
        Descending
    }

    public enum EDbQueryType
    {
        Select,
        Update
    }

    public enum EDbValidationStrategy
    {
        Validate
    }
}
