using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class to read CSV file from Resources folder using one parameter or from anywhere using two parameters
/// </summary>
public class CSVReader
{
    /// <summary>
    /// Data from CSV file as List of List of Strings, where first list is rows, next lists is cells in the row
    /// </summary>
    private List<List<String>> _data = null;

    /// <summary>
    /// Text in CSV file
    /// </summary>
    private String _text = null;
    
    /// <summary>
    /// Constructor from assetName located in folder "Resources"
    /// </summary>
    /// <param name="assetName">Name of the file in the folder "Resources", for example "Scenario_Rus"</param>
    public CSVReader(String assetName)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(assetName);
        // A missing asset leaves data null, not an empty list.
        if(textAsset != null) {
            _text = textAsset.text;
            init();
        }
    }

    /// <summary>
    /// Parsed data from CSV file
    /// </summary>
    public List<List<String>> data
    {
        get
        {
            return this._data;
        }
    }

    /// <summary>
    /// Load data from string and create internal representation
    /// </summary>
    private void init()
    {
        // Rows split on newline and cells on tab, so this reads tab-separated text.
        String[] rows = _text.Split('\n');
        _data = new List<List<String>>();
        for(int i = 0; i < rows.Length; i++) {
            String[] cols = rows[i].Split('\t');
            _data.Add(new List<String>());
            for(int j = 0; j < cols.Length; j++) {
                _data[i].Add(cols[j]);
                int index;
                // Trailing line-break characters are cut, which also handles Windows line endings.
                while((index = _data[i][j].LastIndexOf ('\n')) >= 0) {
                    _data[i][j] = _data[i][j].Substring(0, index);
                }
                while((index = _data[i][j].LastIndexOf ('\r')) >= 0) {
                    _data[i][j] = _data[i][j].Substring(0, index);
                }
            }
        }

        // Escaped \n and \t in cells become real characters only after splitting, so they never
        // split rows or cells.
        for(int i = 0; i < _data.Count; i++) {
            for(int j = 0; j < _data[i].Count; j++) {
                _data[i][j] = _data[i][j].Replace("\\n", "\n");
                _data[i][j] = _data[i][j].Replace("\\t", "\t");
            }
        }
    }
}
