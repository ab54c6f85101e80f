using System;
using System.Collections;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Summary description for TemplateFileCollection.
    /// </summary>
    public class TemplateFileCollection : CollectionBase
    {
        # region Constructors, Destructor, Finalizer, and Members


        public TemplateFileCollection() {}

        #endregion

        #region Methods and Properties

   		/// <summary>
   		/// The list is typed only through this method and the indexer; items added through the
   		/// IList interface of CollectionBase are not checked.
   		/// </summary>
   		public void Add(GenericTemplateFile item) 
		{
			base.List.Add(item);
		}
   
        public void Remove(int index) 
		{
			// Check to see if there is an item at the supplied index.
			if (index > Count - 1 || index < 0) 
			{
				// If no item exists, the operation is cancelled with an exception.
				throw new ArgumentException("Argument out of range", "index");
			}
			else
			{
				base.List.RemoveAt(index);
			}
		}

		public GenericTemplateFile this[int index]  
		{
			get  
			{
				return( (GenericTemplateFile) List[index] );
			}
			set  
			{
				List[index] = value;
			}
		}
        #endregion

    } // end of TemplateFileCollection

} // end of namespace IXVEVO.CUE.Gallery.Projects
