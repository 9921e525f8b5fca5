// Does the EVBERO plugin host's part: runs the plugin on a payments file, the ids after it being stored payments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using EVBERO.CommissionEngine.Domain.OT.Data;
using EVBERO.CommissionEngine.Persistence.Interfaces.OT.Tables.Data;
using EVBERO.CommissionEngine.Plugins.DataManager.PrepaidBillPaymentHistoryMap;
using EVBERO.PluginHost.Common.DataContract;
using Microsoft.Extensions.Logging.Abstractions;

// The first argument is a file path whose text is sent as the payments JSON, and every further
// argument is a transaction id treated as already stored; each returned context entry is printed
// as key: value.
foreach (var entry in await Host.RunAsync(File.ReadAllText(args[0]), args.Skip(1)))
{
    Console.WriteLine($"{entry.Key}: {entry.Value}");
}

public static class Host
{
    public static async Task<Dictionary<string, string>> RunAsync(string payments, IEnumerable<string> storedIds)
    {
        // Only TransactionId is set on these rows, and every other field keeps its default.
        var stored = storedIds.Select(id => new PrepaidPaymentHistory { TransactionId = id }).ToList();
        // The mapper configuration registers no maps, and the unit of work wraps the same list of
        // stored rows.
        var plugin = new Plugin(new InMemoryUnitOfWork(stored), NullLogger<Plugin>.Instance, new MapperConfiguration(cfg => { }).CreateMapper());
        var bag = new DataBag<object>();
        // The payments text is placed where the previous plugin's output would be, under the
        // TranslateActivations key.
        bag[Constant.Previous_Plugin_Input] = new Dictionary<string, string> { [Constant.Plugin_Process_Key_TranslateActivations] = payments };
        var result = await plugin.RunAsync(bag);
        // Only the context data is returned, so the status, the failure reason and any mapped
        // output all come back as string entries of one dictionary.
        return result.ResultBag.ContextData;
    }
}
