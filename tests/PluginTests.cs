/*
 * Runs the host end to end over an in-memory store and checks the string entries the plugin leaves
 * in its context data. With three payments, two of whose ids are already stored, the first test
 * expects Success, an IsDuplicate entry and a CommissionDataMap holding only the new payment. The
 * second test expects an empty array to end as MarkAsComplete with a reason, and cut-off JSON to
 * end as Faild.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EVBERO.CommissionEngine.Domain.OT;
using EVBERO.PluginHost.Common.DataContract;
using Newtonsoft.Json;
using Xunit;

public class PluginTests
{
    [Fact]
    public async Task MapsNewPaymentsAndFlagsStoredOnes()
    {
        // Keys are unquoted, and EventHour is the string '7', yet the assertion expects the int 7.
        var payments = "[{TransactionId:'T1',SubscrNo:'S1',Amount:12.5,EventDate:'2026-01-02',EventHour:'7'},{TransactionId:'T2'},{TransactionId:'T3'}]";
        var data = await Host.RunAsync(payments, new[] { "T2", "T3" });
        Assert.Equal(Constant.Plugin_Process_Status_Success, data[Constant.Plugin_Process_Status]);
        Assert.True(data.ContainsKey(Constant.Plugin_Process_IsDuplicate));
        var mapped = Assert.Single(JsonConvert.DeserializeObject<List<MasterDatum>>(data[Constant.Plugin_Process_Key_CommissionDataMap]));
        var history = mapped.PrepaidPaymentHistory;
        // CreatedBy is absent from the input, but the test expects it to be System.
        Assert.Equal(("T1", "S1", 12.5, new DateTime(2026, 1, 2), 7, "System"), (history.TransactionId, history.SubscrNo, history.Amount, history.EventDate, history.EventHour, history.CreatedBy));
    }

    [Fact]
    public async Task EmptyListCompletesAndMalformedJsonFails()
    {
        var empty = await Host.RunAsync("[]", new string[0]);
        Assert.Equal(Constant.Plugin_Process_Status_MarkAsComplete, empty[Constant.Plugin_Process_Status]);
        Assert.Equal("Empty Payment History Data", empty[Constant.Plugin_Process_Status_Faild_Reason]);
        var malformed = await Host.RunAsync("[{", new string[0]);
        Assert.Equal(Constant.Plugin_Process_Status_Faild, malformed[Constant.Plugin_Process_Status]);
        Assert.NotEmpty(malformed[Constant.Plugin_Process_Status_Faild_Reason]);
    }
}
