// Stand-in for the EVBERO plugin host's data contract, which can't be had here: only what the plugins use.
using System.Collections.Generic;
using System.Threading.Tasks;
using EVBERO.PluginHost.Common.DataContract.Adapter;

namespace EVBERO.PluginHost.Common.DataContract
{
    public class DataBag<T> : Dictionary<string, Dictionary<string, string>>
    {
    }

    public static class Constant
    {
        public const string Previous_Plugin_Input = "PreviousPluginInput";
        public const string Plugin_Process_Key_TranslateActivations = "TranslateActivations";
        public const string Plugin_Process_Key_CommissionDataMap = "CommissionDataMap";
        public const string Plugin_Process_IsDuplicate = "IsDuplicate";
        public const string Plugin_Process_Status = "Status";
        public const string Plugin_Process_Status_Success = "Success";
        public const string Plugin_Process_Status_MarkAsComplete = "MarkAsComplete";
        public const string Plugin_Process_Status_Faild = "Faild";
        public const string Plugin_Process_Status_Faild_Reason = "FaildReason";
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Adapter
{
    public class AdapterResult
    {
        public ResultBag ResultBag { get; } = new ResultBag();
    }

    public class ResultBag
    {
        public Dictionary<string, string> ContextData { get; } = new Dictionary<string, string>();
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Plugin
{
    public interface IBasePluginAsync
    {
        int PluginID { get; set; }

        Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag);
    }
}
