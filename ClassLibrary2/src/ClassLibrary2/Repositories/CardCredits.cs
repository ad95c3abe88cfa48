/*
 * Records one credit top-up for a card: when it was uploaded, the amount, and which card it
 * belongs to through CardsId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace ClassLibrary2.Repositories
{
    public class CardCredits
    {
        public int Id { set; get; }

        public DateTime UploadDateTime { set; get; }

        public int Credit { set; get; }

        public int CardsId { set; get; }

        public virtual Cards Cards { set; get; }
    }
}
