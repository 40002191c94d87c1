/*
 * Describes how exported spreadsheet CSV files map onto config properties and target assets, with
 * one entry per source sheet and target fields hidden from the default inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	[CreateAssetMenu]
	public class CsvImporterSettings : ScriptableObject
	{
		[System.Serializable]
		public class Entry
		{
			public string xlsFileName;
			
			public string sheetName;
			
			public ConfigPropertyType propertyType;
			public string propertyName;
			public string propertyRelative;
			public bool ignoreMissingProperties;

			public bool IsMatch (string filePath)
			{
				// Only the file name is compared, so with xlsFileName "items" any path ending in
				// export_items.csv matches, whatever its folder.
				return System.IO.Path.GetFileName(filePath) == $"export_{xlsFileName}.csv";
			}
		}

		[HideInInspector] public TargetType targetType;
		[HideInInspector] public ScriptableObject target;
		[HideInInspector] public string targetsPath;
		[HideInInspector] public string idColumnName;
		[HideInInspector] public string scriptableObjectType;
		[HideInInspector] public string createdAssetsName;
		public List<Entry> entries;
	}
}
