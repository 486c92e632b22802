/*
 * Holds one record with an integer Id, a name and a surname; the PrimaryKey attribute names Id as
 * its key.
 */
using System;
using Crow.Library.Foundation;
using Crow.Library.Foundation.DatabaseLayer;

namespace CrowSampleSolution
{
    [PrimaryKey("Id")]
    public class Data
    {
        
        public int Id { get; set; }
        
        public String Name { get; set; }
        
        public String Surname { get; set; }
    }
}
