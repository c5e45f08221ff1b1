/*
 * Default numbering: Bool is 0, Text is 5, so reordering members changes their values.
 */
namespace Galnetra.WebApi.Shared.Resources
{
    public enum SectionPropertyType
    {
        Bool,
        Decimal,
        Integer,
        Select,
        MultiSelect,
        Text,
    }
}
