/*
 * Maps a numeric TableID to a table name for the TableList entity set.
 */
namespace SelraLin.EntityFramework
{
    using System.Data.Services.Common;
    
    [EntitySet("TableList")]
    [DataServiceKey("TableID")]
    public class TableList
    {
        public int TableID { get; set; }
        public string TableName { get; set; }
    }
}
