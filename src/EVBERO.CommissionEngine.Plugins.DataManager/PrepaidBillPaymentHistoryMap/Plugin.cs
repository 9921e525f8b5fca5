using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EVBERO.CommissionEngine.Persistence.Interfaces.OT.Tables.Data;
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using AutoMapper;
using Microsoft.Extensions.Logging;
using EVBERO.CommissionEngine.Plugins.DataManager.PrepaidBillPaymentHistoryMap.Dtos;
using Newtonsoft.Json;
using EVBERO.CommissionEngine.Domain.OT;
using EVBERO.CommissionEngine.Domain.OT.Data;

namespace EVBERO.CommissionEngine.Plugins.DataManager.PrepaidBillPaymentHistoryMap
{
    public class Plugin : IBasePluginAsync
    {
        private readonly IUnitOfWork unitOfWork;
        private int _pluginID;

        public Plugin(IUnitOfWork unitOfWork,
            ILogger<Plugin> logger,
            IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            Logger = logger;
        }

        public int PluginID
        {
            get { return _pluginID; }

            set
            {
                _pluginID = value;
            }
        }

        public ILogger Logger { get; }

        public async Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag)
        {
            AdapterResult result = new AdapterResult();

            try
            {
                List<TranslatePrepaidBillPaymentHistory> lstPayments = JsonConvert.DeserializeObject<List<TranslatePrepaidBillPaymentHistory>>(AdapterDataBag[Constant.Previous_Plugin_Input][Constant.Plugin_Process_Key_TranslateActivations]);
                List<MasterDatum> lstCommissionData = new List<MasterDatum>();
                if (lstPayments != null && lstPayments.Count > 0)
                {
                    foreach (var pay in lstPayments)
                    {
                        var duplicateCount = await unitOfWork.PrepaidPaymentHistories.CountAsync(x => x.TransactionId == pay.TransactionId);
                        if (duplicateCount > 0)
                        {
                            result.ResultBag.ContextData[Constant.Plugin_Process_IsDuplicate] = Constant.Plugin_Process_IsDuplicate;
                            continue;
                        }

                        var eventHour = 0;
                        int.TryParse(pay.EventHour, out eventHour);

                        MasterDatum objCommissionData = new MasterDatum
                        {
                            Name = "PrepaidPaymentHistory",
                            PrepaidPaymentHistory = new PrepaidPaymentHistory
                            {
                                EventDate = pay.EventDate ?? DateTime.MinValue,
                                EventHour = eventHour,
                                TransactionId = pay.TransactionId,
                                SubscrNo = pay.SubscrNo,
                                Amount = pay.Amount,
                                CreatedBy = "System"
                            },
                            AchievedEvents = new List<AchievedEvent>() { }
                        };
                        lstCommissionData.Add(objCommissionData);
                    }
                    string jsonString = JsonConvert.SerializeObject(lstCommissionData);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Key_CommissionDataMap, jsonString);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_Success);

                }
                else
                {
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_MarkAsComplete);
                    result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status_Faild_Reason, "Empty Payment History Data");
                }
            }
            catch (Exception ex)
            {
                result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status, Constant.Plugin_Process_Status_Faild);
                result.ResultBag.ContextData.Add(Constant.Plugin_Process_Status_Faild_Reason, ex.Message);
            }
            return result;
        }
    }
}
