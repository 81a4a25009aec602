/*
 * Contract for configs that rebuild themselves from rows of strings.
 */
using System.Collections.Generic;

public interface IConfig
{
    void resetData(List<List<string>> data);
}
