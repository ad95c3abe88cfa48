/*
 * A card identified by its number, holding a running AvailableCredit balance and the history of
 * top-ups recorded against it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace ClassLibrary2.Repositories
{
    public class Cards
    {
        public Cards()
        {
            // Starts with an empty set so credits can be added without a null check.
            CardCredits = new HashSet<CardCredits>();
        }

        public int Id { set; get; }

        public string CardNumber { set; get; }

        public int AvailableCredit { set; get; }

        public virtual ICollection<CardCredits> CardCredits { set; get; }
    }
}
