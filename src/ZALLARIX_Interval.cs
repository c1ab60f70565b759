/*
 * Pairs an integer interval with a display name and has no behaviour of its own.
 */
namespace ZALLARIX
{
   public class ZALLARIX_Interval
   {
      public string name = "";
      public int interval;
      
      public ZALLARIX_Interval(int _interval, string _name)
      {
         interval = _interval;
         name = _name;
      }
   }
}
