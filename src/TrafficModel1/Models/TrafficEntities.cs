/*
 * Holds five area values set by the constructor, plus two statics shared across the application:
 * KFactor, which scales every origin and destination value in the model, and StandardErr, which
 * GravityIteration1 writes and MainFrm displays.
 */
using System.ComponentModel.DataAnnotations;

namespace TrafficModel1.Models
{
    internal class TrafficEntities
    {
        public TrafficEntities(double largeUrbanArea, double mediumUrbanArea, double multiModalTransportation, double smallUrbanArea, double transitionUrbanArea)
        {
            LargeUrbanArea = largeUrbanArea; MediumUrbanArea = mediumUrbanArea; MultiModalTransportation = multiModalTransportation;
            SmallUrbanArea = smallUrbanArea; TransitionUrbanArea = transitionUrbanArea;
        }
        [Key]
        public string OD_Matrix { get; set; }

        public string Int_Counts { get; set; }
        /// <summary>
        /// With 0.065, a zone value of 200 weighs 13.
        /// </summary>
        public static double KFactor = 0.065;
        public double LargeUrbanArea;
        public double MediumUrbanArea;
        public double MultiModalTransportation;
        public double SmallUrbanArea;
        public double TransitionUrbanArea;
        public static double StandardErr;
    }

}
