using System;

namespace EVBERO.CommissionEngine.Plugins.DataManager.PrepaidBillPaymentHistoryMap.Dtos
{
    public class TranslatePrepaidBillPaymentHistory
    {
        public string TransactionId { get; set; }
        public string SubscrNo { get; set; }
        public string TransactionBillingId { get; set; }
        public double Amount { get; set; }
        public DateTime? EventDate { get; set; }
        public string EventHour { get; set; }
    }
}
