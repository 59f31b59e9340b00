/*
 * Serializable wrapper around a list of language configs that starts empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LangConfigs
{
    public List<LangConfig> langConfigs = new List<LangConfig>();
}
