/*
 * Decides whether skin or clothing needs decontamination by estimating the fraction evaporated
 * after a given number of minutes and comparing it with DECON_THRESHOLD. calcExpFracEvap puts
 * log10 of the volatility into a four-parameter Hill curve to get a rate y. It takes 0.5/y as a
 * half-life and applies exponential decay over the time. The regression constants live in a static
 * dictionary that only the constructor fills, so an instance must be built before the static
 * method is called.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic
{
    public class AspireAlgorithm
    {
        public static double DECON_THRESHOLD = 0.98;
        private int mMinutes;
        private double mVolatility;
        private static Dictionary<AspireLogisticRegression.Material, AspireLogisticRegression> constants;
        private const int INITIAL_VALUE = 0;

        public AspireAlgorithm() : this(0, 0) { }

        public AspireAlgorithm(double volatility, int minutes) {
            mVolatility = volatility;
            mMinutes = minutes;
            // Every construction reloads the shared static table, and calcExpFracEvap reads it
            // from there.
            constants = AspireLogisticRegression.GetAll();

        }
        public bool ShouldDeconSkin {
            get {
                return calcExpFracEvap(mVolatility, mMinutes, AspireLogisticRegression.Material.SKIN) < DECON_THRESHOLD ;
            }
        }
        public bool ShouldDeconClothing {
            get {
                return calcExpFracEvap(mVolatility, mMinutes, AspireLogisticRegression.Material.CLOTHING) < DECON_THRESHOLD;
            }
        }

        public static double calcExpFracEvap(double htvValue, double time, AspireLogisticRegression.Material material)
        {
            AspireLogisticRegression regression = constants[material];
            double LogHTV = Math.Log10(htvValue);
            double y = regression.Bottom + (regression.Top - regression.Bottom) / (1 + Math.Pow(10, ((regression.LogEc50 - LogHTV) * regression.Hillslope)));
            double HalfLife = 0.5 / y;
            // Example: y = 0.05 gives a half-life of 10, and at time 10 the result is 1 - e^(-ln
            // 2) = 0.5, half evaporated.
            return 1 - Math.Exp((-(Math.Log(2)) / HalfLife) * time);
        }
   }
}
