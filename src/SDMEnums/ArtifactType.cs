/*
 * Node kinds with fixed values zero to six; reordering keeps each number.
 */
namespace Oracle.SmartView.SDMExtension.SDMEnums
{
    public enum ArtifactType
    {
        WorkListFolder = 0,
        CollectionFolder = 1,
        CollectionInterval = 2,
        DCPInstance = 3,
        FormInstance = 4,
        DCPCollectionData = 5,
        FormSectionInstance = 6
    }
}
