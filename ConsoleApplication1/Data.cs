/*
 * Plain record of a name, id and active flag, with Id named as primary key.
 */
using Crow.Library.Foundation.DatabaseLayer;

namespace ConsoleApplication1
{
    [PrimaryKey("Id")]
    public class Data
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public bool IsActive { get; set; }
    }
}
