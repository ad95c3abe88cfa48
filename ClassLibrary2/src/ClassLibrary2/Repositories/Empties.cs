/*
 * One emptying event, with the removed cash kept as a string and an optional time of emptying.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace ClassLibrary2.Repositories
{
    public class Empties
    {
        public int Id { set; get; }

        public string cashPieces { set; get; }

        public DateTime? EmptyDateTime { set; get; }
    }
}
