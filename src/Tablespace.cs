/*
 * A Storage item tagged as a tablespace. The named constructor sets Name, then builds its
 * identification through the parameterless SetIdentification overload.
 */
using System;

namespace BrariVan.Deployment.Database.BOM
{
	[Serializable()]
	public class Tablespace : Storage
	{

		protected override void SetIdentificationTypeAndName()
		{
			if (Identification != null)
			{
				_identification.MetadataType = MetadataType.Tablespace;
				Identification.Name = Name;
			}
		}


		/// <summary>
		/// Constructor for Serialization purposes
		/// </summary>
		public Tablespace()
		{ }


		public Tablespace(string TablespaceName)
		{
			Name = TablespaceName;
			SetIdentification();
		}
	}
}
