using System.Runtime.CompilerServices;

// KeywordSearch Namespace is used to store all the methods and classes which are
// used only to communicate with the Search and Retrieve functionality in ImageMGR.
namespace IXVEVO.CUE.Gallery.ImageManager.KeywordSearch
{
   /// <summary>
   /// The SearchCriteria class is used to perform the myriad of options available related to
   /// the search of AMS
   /// </summary>
   public class SearchCriteria
   {
      /// <summary>
      /// Adds a Keyword's ID into the Keyword Group 
      /// Adds Keyword by its Name. This method merely delegates the AddKeywordToSearch(short keywordID) - its overloaded method
      /// - after calculating the ID.
      /// NOTE: See the Keyword Namespace Keywords class for more details on getting the IDs
      /// </summary>
      /// <param name="keywordValue">A keyword for which the ID needs to be found</param>
      /// <returns>True if Keyword ID was found and successfully added,false otherwise</returns>

      public static bool AddKeywordToSearch (string keywordValue)
      {
         // An ID of 0 is treated as "not found", so a keyword whose lookup yields 0 is never added
         // and this returns false.
         short keywordID = Keywords.GetKeywordID(keywordValue);
         if (keywordID != 0)
         {
            AddKeywordToSearch(keywordID);
            return true;
         } 
         else
         {   
            return false;
         }     
      }

      /// <summary>
      /// Adds a Keyword's ID into the Keyword Search
      /// NOTE: See the Keyword Namespace Keywords class for more details on getting the IDs
      /// </summary>
      /// <param name="keywordID">The keyword ID of a given keyword</param>
      /// <returns>True if ID was successfully added in the Search, false otherwise</returns>
      public static bool AddKeywordToSearch (short keywordID)
      {		
         // Zero is rejected here as well, so both overloads apply the same rule even when an ID
         // arrives directly.
         if (keywordID != 0)
         {
            ImageManager.SetSearchGroup(ImageManager.GroupTag.Keyword, keywordID);  
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Removes all the Keywords' IDs from the Keyword Group
      /// </summary>
      [MethodImpl (MethodImplOptions.Synchronized)]
      public static void ClearKeywordSearch()
      {
         ImageManager.ClearSearchGroup( ImageManager.GroupTag.Keyword);     
      }

      /// <summary>
      /// Takes all the Keywords from the list and puts it in the Keyword Search Group
      /// </summary>
      ///<param name = "clearTheSearch">Should the search group be cleared prior to adding the keywords</param>
      ///<param name = "keywordOperator">operator used to join the keywords</param>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void AddAllKeywordsToSearch(bool clearTheSearch, ImageManager.SearchGroupOperatorTypes keywordOperator)
      {
         short[] keywordIds = null;
         if(clearTheSearch)
         {
            // Runs before the operator is set, so clearing cannot undo the operator chosen by the
            // caller. The call re-enters a Synchronized method on the same type, which the lock
            // already held here allows.
            ClearKeywordSearch();
         }

           /* Set to user specified Search Operator */
         ImageManager.SetSearchGroupOperator(ImageManager.GroupTag.Keyword, keywordOperator); 

         // The search operator is already set at this point, so an empty or null ID list still
         // leaves the operator changed and, when clearTheSearch is true, the keyword group
         // emptied.
         keywordIds = Keywords.GetKeywordIDs();		
           if(keywordIds == null || keywordIds.Length == 0)
         {
            return;
         }
         // Each ID goes through the overload below, so any zero entry in the list is skipped.
         for ( int index=0; index < keywordIds.Length; index++)
         {
            AddKeywordToSearch(keywordIds[index]);
         }
      }
   }   
}
