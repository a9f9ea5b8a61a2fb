/*
 * Holds one localized UI text entry: a node path relative to its UI root, and the text to show
 * there.
 */
using UnityEngine;

namespace EvteVex
{
    public class LabelInfo
    {
        public string label_path;
        public string label_value;
    }
}
