/*
 * Wraps the two results of an incremental SIP calculation, cost of investment and final corpus,
 * into a one-element list, with both rounded to whole numbers.
 */
using System;
using System.Collections.Generic;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class IncrementalSIPCalculatorConverter
    {
        /// <summary>
        /// IncrementalSIPCalc Output Convert 
        /// </summary>
        /// <param name="costofinvest">Cost of investment</param>
        /// <param name="Finalcorpus">Final corpus</param>
        /// <returns>List of IncrementalSIPCalculatorInfo</returns>
        public List<IncrementalSIPCalculatorInfo> IncrementalSIPCalcOutput(double costofinvest,double  Finalcorpus)
        {
            List<IncrementalSIPCalculatorInfo> _ListIncrSIPCalc = null;
            IncrementalSIPCalculatorInfo _InfoIncrSIPCalc = null;

            try
            {
                _InfoIncrSIPCalc = new IncrementalSIPCalculatorInfo();
                // Math.Round with no digit count sends midpoints to the even neighbour, so a cost
                // of 10000.5 becomes 10000 and 10001.5 becomes 10002. The list always holds
                // exactly one entry.
                _InfoIncrSIPCalc.CostOfInvest = Math.Round(costofinvest);
                _InfoIncrSIPCalc.FinalCorpusYear = Math.Round(Finalcorpus);
                _ListIncrSIPCalc = new List<IncrementalSIPCalculatorInfo>();
                _ListIncrSIPCalc.Add(_InfoIncrSIPCalc);

                return _ListIncrSIPCalc;
            }
            catch
            {
                throw;
            }
            finally
            {
                _InfoIncrSIPCalc = null;
            }
        }

    }
}
