using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Web;

namespace Telerik.WebControls
{
	/// <summary>
	/// Binds data sources of various kinds.
	/// </summary>
	internal interface IDataBinder
	{		
		/// <summary>
		/// Binds the datasource which is IEnumerable
		/// </summary>
		/// <param name="dataSource">the IEnumerable, can be ICollection or IEnumerator</param>
		void BindToIEnumerable(IEnumerable dataSource);

		/// <summary>
		/// Binds the datasource which is IListSource
		/// </summary>
		/// <param name="listSource">the datasource, e.g. DataSet, DataTable, This object could be serialized from a Web Service</param>
		void BindToIListSource(IListSource listSource);

		/// <summary>
		/// Converts the datasource (IList or IListSource) to IEnumerable
		/// </summary>
		/// <param name="dataSource">the datasource, e.g. ArrayList </param>
		/// <param name="dataMember">the list name - e.g. Table</param>
		/// <returns>the IEnumerable</returns>
		IEnumerable ConvertToIEnumerable(object dataSource, string dataMember);	

		/// <summary>
		/// Converts a DataView to a DataTable
		/// </summary>
		/// <param name="dataView">the DataView</param>
		/// <returns>the DataTable</returns>
		DataTable ConvertDataViewToDataTable(DataView dataView);
	}
}
