/*
 * Declares the contract for recording document files, standards and laws, then reading them back
 * by long id, by path string, or as history.
 */
using System.Collections.Generic;
using Lorrazo.StandardPecker.DataServices.Entity;

namespace Lorrazo.StandardPecker.DataServices
{
	public interface IDataService
	{
		void InitFile(DocFileInfo doc);

		void AddStd(StandardInfo d);

		void ClearAll();

		StandardInfo Get(long id);

		IList<StandardInfo> GetResult(string path);

		IList<LawInfo> GetLawResult(string path);

		IList<DocFileInfo> GetHis();

		void AddLaw(LawInfo d);

		LawInfo GetLaw(long id);
	}

}
