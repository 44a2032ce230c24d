/*
 * Enumerates four index positions, 0 through 3: SHADOW, OLD_VALUE, VALUE and DB.
 */
namespace DRAVEVIO.DTM500.Library
{
    internal enum AccessIdx
    {
        SHADOW_IDX = 0,
        OLD_VALUE_IDX = 1,
        VALUE_IDX = 2,
        DB_IDX = 3
    }
}
