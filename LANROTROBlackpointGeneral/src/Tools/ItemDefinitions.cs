namespace LANROTROBlackpointGeneral.Tools
{
    /// <summary>
    /// Kinds of items in the material tree.
    /// </summary>
    public static class ItemDefinitions
    {
        /// <summary>
        /// The value a tree node stores in its Type column; an object class node has the value of
        /// the tree's OBJECT_CLASS node type.
        /// </summary>
        public enum ItemType
        {
            BmiObject = 1
        }
    }
}
