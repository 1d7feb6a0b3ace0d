/*
 * Finds the minute marks for an evaporation-over-time chart for one volatility and material. These
 * are the first minute above 50%, the first above 90%, and the first above the decon threshold.
 * The constructor stores the inputs and generates at once. generateChart resets the marks to -1
 * and steps through each minute from 0 to 10080, the number of minutes in a week, calling
 * AspireAlgorithm's static evaporation function. ChartEnd stretches the axis 10% past the decon
 * point.
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic
{
    public class AspireChart
    {
        public static double GRADIENT_STOP_1 = .5;
        public static double GRADIENT_STOP_2 = .9;
        private const double DEFAULT_VALUE = -1;
        private double mEvap50;
        private double mEvap90;
        private double mEndDecon;
        private AspireLogisticRegression.Material mMaterial;
        private double mHtv;

        public double Evap50
        {
            get { return mEvap50; }
            set { mEvap50 = value; }
        }

        public double Evap90
        {
            get { return mEvap90; }
            set { mEvap90 = value; }
        }
        public double EndDecon
        {
            get { return mEndDecon; }
            set { mEndDecon = value; }
        }
        public double ChartEnd
        {
            // Example: EndDecon 100 gives a chart end of 110; if EndDecon stays -1, this returns
            // -1.1.
            get { return mEndDecon * 1.10; }
        }
        public AspireLogisticRegression.Material Material
        {
            get { return mMaterial; }
            set { mMaterial = value; }
        }
        public double Htv
        {
            get { return mHtv; }
            set { mHtv = value; }
        }
        public AspireChart(double htv, AspireLogisticRegression.Material material)
        {
            Htv = htv;
            Material = material;
            generateChart();
        }

        /// <summary>
        /// The default -1 keeps the current Htv, and any other value replaces it; only whole-number
        /// volatilities can be passed this way.
        /// </summary>
        public void generateChart (int optionalHtv=-1)
        {
            clearBounds();
            if(optionalHtv != -1)
            {
                Htv = optionalHtv;
            }
            // The instance is not used later, but its constructor loads the static regression
            // table that calcExpFracEvap reads.
            AspireAlgorithm alg = new AspireAlgorithm();
            for (int i = 0; i <= 10080; i++)
            {
                double point= AspireAlgorithm.calcExpFracEvap(Htv, i, Material);
                // The else-if chain puts each minute only in the highest band it reaches. Because
                // i only grows, the first assignment in each band is the earliest minute, and a
                // band the curve skips over keeps -1.
                if(point > AspireAlgorithm.DECON_THRESHOLD)
                {
                    if (EndDecon < 0 || i < EndDecon)
                    {
                        EndDecon = i;
                        // Stops at the first minute past the threshold. If that never happens
                        // within the week, EndDecon stays -1.
                        return;
                    }
                }
                else if (point > GRADIENT_STOP_2)
                {
                    if (Evap90 < 0 || i < Evap90)
                    {
                        Evap90 = i;
                    }
                }
                else if (point > GRADIENT_STOP_1)
                {
                    if (Evap50 < 0 || i < Evap50)
                    {
                        Evap50 = i;
                    }
                }
            }

        }

        private void clearBounds()
        {
            Evap50 = DEFAULT_VALUE;
            Evap90 = DEFAULT_VALUE;
            EndDecon = DEFAULT_VALUE;
        }
    }
}
