/*
 * Static helpers that estimate a dose from elapsed time with a power-law fit and format it for
 * display with confidence limits. Elapsed time moves between the methods in minutes. CalculateDose
 * and GenerateConfidenceLimit each convert it to hours. FormatDoseString caps the displayed value
 * between MIN_DOSE and MAX_DOSE using resource format strings.
 */
using System;
using LORVIRA.Wiser.DataAccess.Data;


namespace LORVIRA.Wiser.Logic
{
    public class DoseEstimatorController
    {
        public static double MAX_DOSE = 40.6;
        public static double MIN_DOSE = 1.1;
        private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0);
        public static int CalculateMinutes(string date, string time)
        {
            // DateTime.Parse uses the current culture and throws FormatException on unreadable
            // text. Convert.ToInt32 rounds the fractional minutes to the nearest whole number.
            return Convert.ToInt32((DateTime.Parse(date + " " + time) - EPOCH).TotalMinutes);
        }

        public static double CalculateDose(int elapsedTime)
        {
            double hours = elapsedTime / 60.0;
            // Example: 120 minutes is 2 hours, 2^-0.71007 ≈ 0.611, so the dose is ≈ 3.63. Zero
            // minutes gives infinity, which displays as greater than MAX_DOSE.
            return 5.9398 * Math.Pow(hours, -0.71007);
        }

        /// <summary>
        /// This method takes a dose and builds the return string to display.
        /// </summary>
        /// <param name="dose"></param>
        /// <returns></returns>
        public static string FormatDoseString(double dose)
        {
            string doseString;
            // NaN fails both comparisons and falls through to the plain format.
            if (dose > MAX_DOSE)
            {
                doseString = string.Format(DoseEstimatorResource.DoseEstimateGreaterThanFormat, MAX_DOSE);
            }
            else if(dose < MIN_DOSE)
            {
                doseString = string.Format(DoseEstimatorResource.DoseEstimateLessThanFormat, MIN_DOSE);
            }
            else
            {
                doseString = string.Format(DoseEstimatorResource.DoseEstimateFormat, dose);
            }
            return doseString;
        }

        public static double CalculateConfidenceInterval(double elapsedHours)
        {
            
            // The result is a quadratic in ln(hours).
            double lnHours = Math.Log(elapsedHours);
            // Example: at 1 hour ln(hours) is 0, so the interval is 0.119287.
            return 0.119287 + (
                0.09666 * Math.Pow(lnHours, 2) +
                0.072867 * lnHours
                );
        }

        public static string BuildConfidenceLimitString(double interval, double elapsedHours)
        {
            // Both limits use the dose curve with its coefficient shifted by two square roots of
            // the interval. At 1 hour, 2·sqrt(0.119287) ≈ 0.691, which gives limits of about 5.25
            // and 6.63.
            double lowerConfidenceLimit = (5.9398 - 2 * Math.Sqrt(interval)) * Math.Pow(elapsedHours, -0.71007);
            double upperConfidenceLimit = (5.9398 + 2 * Math.Sqrt(interval)) * Math.Pow(elapsedHours, -0.71007);
            return string.Format(DoseEstimatorResource.ConfidenceLimitFormat, lowerConfidenceLimit , upperConfidenceLimit);
        }

        public static string GenerateConfidenceLimit(int elapsedTime)
        {
            // Uses the same minutes-to-hours conversion as CalculateDose, so the limits line up
            // with the dose shown.
            double hours = elapsedTime / 60.0;
            return DoseEstimatorController.BuildConfidenceLimitString(DoseEstimatorController.CalculateConfidenceInterval(hours), hours);
        }

    }
    }
