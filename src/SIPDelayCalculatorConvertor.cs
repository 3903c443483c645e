/*
 * Wraps the results of an SIP delay calculation in a one-element list of SIPDelayCalculatorInfo,
 * rounding each value to a whole number.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using System;
using System.Collections.Generic;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class SIPDelayCalculatorConvertor
    {
        #region Public Methods
        public List<SIPDelayCalculatorInfo> SIPDelayCalcOutput(double endValue, double delayValue)
        {
            List<SIPDelayCalculatorInfo> lstSIP = null;
            SIPDelayCalculatorInfo sIPDCInfo = null;
            try
            {
                sIPDCInfo = new SIPDelayCalculatorInfo();
                sIPDCInfo.EndValue = Math.Round(endValue);
                sIPDCInfo.DelayValue = Math.Round(delayValue);
                // The cost of delay is computed from the unrounded inputs and rounded afterwards.
                // For example, 100000.6 and 80000.4 give 100001, 80000 and 20000 rather than
                // 20001.
                sIPDCInfo.TotalCostOfDelay = Math.Round(endValue - delayValue);
                lstSIP = new List<SIPDelayCalculatorInfo>();
                lstSIP.Add(sIPDCInfo);

                return lstSIP;
            }
            catch
            {
                throw;
            }
            finally
            {
                sIPDCInfo = null;
            }
        }
        #endregion
    }
}
