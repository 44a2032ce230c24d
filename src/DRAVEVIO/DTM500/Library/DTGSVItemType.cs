/*
 * Kinds a registered variable can belong to, stored in DTGSVItem.ItemType.
 */
namespace DRAVEVIO.DTM500.Library
{
    public enum DTGSVItemType { SEQUENCE, RECORD, OBJECT, MENU };
}
