/*
 * Static database operations on cards: look up by number, copy a new balance onto a stored card,
 * add credit while logging a CardCredits row, and create a bare card. Each call opens its own
 * context and saves before returning.
 */
using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using System;
using System.Linq;

namespace ClassLibrary2.Services
{
    public class CardService
    {
        public static Cards GetCard(string cardNum)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                // Returns null when no card has that number.
                return context.CardsSet.FirstOrDefault(c => c.CardNumber == cardNum);
            }
        }

        public static Cards SaveCard(Cards card)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                // Only AvailableCredit is copied onto the stored card; an unknown Id changes
                // nothing, and the argument rather than the stored entity is returned.
                Cards item = context.CardsSet.FirstOrDefault(c => c.Id == card.Id);
                if (item != null)
                {
                    item.AvailableCredit = card.AvailableCredit;
                }

                context.SaveChanges();
                return card;
            }
        }

        public static Cards UploadCard(string cardNumber, int credit)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Cards card = context.CardsSet.FirstOrDefault(c => c.CardNumber == cardNumber);
                // An unknown number gets a new card, which is inserted along with the CardCredits
                // row that references it.
                if (card == null)
                {
                    card = new Cards();
                    card.CardNumber = cardNumber;
                }

                // e.g. a balance of 50 topped up with 20 becomes 70; a new card starts from 0.
                card.AvailableCredit += credit;

                CardCredits cardCredit = new CardCredits()
                {
                    UploadDateTime = DateTime.Now,
                    Credit = credit,
                    Cards = card
                };

                context.CardCreditsSet.Add(cardCredit);
                context.SaveChanges();

                return card;
            }
        }

        public static Cards CreateCard(string cardNumber)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Cards card = new Cards();
                card.CardNumber = cardNumber;
                // Unlike UploadCard, this inserts without looking for an existing card with the
                // same number.
                context.CardsSet.Add(card);
                context.SaveChanges();

                return card;
            }
        }
    }
}
