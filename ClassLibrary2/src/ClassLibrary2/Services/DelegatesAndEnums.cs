/*
 * Shared types: the card-number delegate used by CardReaderService and small command and status
 * enums.
 */
namespace ClassLibrary2.Services
{
    public delegate void CardNumberArrived(string cardNumber);
    public enum BarrierCommand { CLOSE, OPEN }
}

namespace StateMachine.Models
{
    public enum TransactionStatus
    {
        STARTED
    }
}

namespace PayModule.WCF.Models
{
    public enum StatusResult
    {
        OK, ERROR
    }
}
