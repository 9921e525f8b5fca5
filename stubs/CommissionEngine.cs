// Stand-in for the EVBERO commission engine's types and its database, which can't be had here;
// the database is kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EVBERO.CommissionEngine.Domain.OT.Data;

namespace EVBERO.CommissionEngine.Domain.OT
{
    public class MasterDatum
    {
        public string Name { get; set; }
        public PrepaidPaymentHistory PrepaidPaymentHistory { get; set; }
        public List<AchievedEvent> AchievedEvents { get; set; }
    }

    public class AchievedEvent
    {
    }
}

namespace EVBERO.CommissionEngine.Domain.OT.Data
{
    public class PrepaidPaymentHistory
    {
        public string TransactionId { get; set; }
        public string SubscrNo { get; set; }
        public double Amount { get; set; }
        public DateTime EventDate { get; set; }
        public int EventHour { get; set; }
        public string CreatedBy { get; set; }
    }
}

namespace EVBERO.CommissionEngine.Persistence.Interfaces.OT.Tables.Data
{
    public interface IRepository<T>
    {
        Task<int> CountAsync(Expression<Func<T, bool>> predicate);
    }

    public interface IUnitOfWork
    {
        IRepository<PrepaidPaymentHistory> PrepaidPaymentHistories { get; }
    }

    public class InMemoryRepository<T> : IRepository<T>
    {
        private readonly List<T> rows;

        public InMemoryRepository(List<T> rows)
        {
            this.rows = rows;
        }

        public Task<int> CountAsync(Expression<Func<T, bool>> predicate)
        {
            return Task.FromResult(rows.Count(predicate.Compile()));
        }
    }

    public class InMemoryUnitOfWork : IUnitOfWork
    {
        public InMemoryUnitOfWork(List<PrepaidPaymentHistory> rows)
        {
            PrepaidPaymentHistories = new InMemoryRepository<PrepaidPaymentHistory>(rows);
        }

        public IRepository<PrepaidPaymentHistory> PrepaidPaymentHistories { get; }
    }
}
