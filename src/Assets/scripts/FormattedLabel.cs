/*
 * Turns text with inline commands into a list of styled runs once, in the constructor, and lays
 * those runs out again on every draw call. The constructor collects plain characters in a pending
 * buffer. It flushes that buffer as one run whenever a command or line break arrives, so each run
 * keeps the colour and size in force while it was gathered. draw places runs left to right, starts
 * a new line when a run would pass the width, and moves down by the tallest run of each line.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Draws text with inline commands: [c RRGGBB] or [c RRGGBBAA] sets the colour of what follows,
// [FS n] its font size and [S n] puts n pixels of space before it; text before any colour is white.
// Lines end at \n and wrap at the width; unknown commands are skipped.
public class FormattedLabel {

    private class Run {
        public string text;
        public GUIStyle style;
        public float space;
        public bool newLine;
    }

    private float _width;
    private List<Run> _runs = new List<Run>();

    public FormattedLabel(float width, string text) {
        _width = width;
        Color color = new Color(1, 1, 1, 1);
        // 0 leaves the style's font size unset, so the font's default size applies.
        int fontSize = 0;
        string pending = string.Empty;
        int i = 0;
        while (i < text.Length) {
            // A '[' with no later ']' gives -1, so it and everything after it stay ordinary text.
            int end = text[i] == '[' ? text.IndexOf(']', i) : -1;
            if (end < 0 && text[i] != '\n') {
                pending += text[i];
                i++;
                continue;
            }
            // The flush comes first so text before a command keeps the old colour and size.
            addText(pending, color, fontSize);
            pending = string.Empty;
            if (end < 0) {
                _runs.Add(new Run { newLine = true });
                i++;
                continue;
            }
            // "[c FF0000]" splits into {"c", "FF0000"}. A doubled space gives an empty second
            // part, which parseColor rejects, so the colour stays unchanged.
            string[] command = text.Substring(i + 1, end - i - 1).Split(' ');
            int number;
            if (command[0] == "c" && command.Length > 1) {
                color = parseColor(command[1], color);
            } else if (command[0] == "FS" && command.Length > 1 && int.TryParse(command[1], out number)) {
                fontSize = number;
            } else if (command[0] == "S" && command.Length > 1 && int.TryParse(command[1], out number)) {
                _runs.Add(new Run { space = number });
            }
            i = end + 1;
        }
        addText(pending, color, fontSize);
    }

    private void addText(string text, Color color, int fontSize) {
        if (text.Length == 0) {
            return;
        }
        GUIStyle style = new GUIStyle();
        style.fontSize = fontSize;
        style.normal.textColor = color;
        _runs.Add(new Run { text = text, style = style });
    }

    private static Color parseColor(string hex, Color fallback) {
        uint value;
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)) {
            return fallback;
        }
        if (hex.Length == 6) {
            // Six digits get full opacity. For example, 3366CC becomes 0x3366CCFF, giving r 51/255
            // = 0.2, g 0.4, b 0.8 and a 1.
            value = (value << 8) | 0xFF;
        }
        return new Color((value >> 24) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    public void draw() {
        float x = 0, y = 0, lineHeight = 0, lastLineHeight = 0;
        foreach (Run run in _runs) {
            if (run.newLine) {
                if (lineHeight == 0) {
                    // an empty line is as high as the line before it
                    lineHeight = lastLineHeight;
                }
                y += lineHeight;
                lastLineHeight = lineHeight;
                x = 0;
                lineHeight = 0;
            } else if (run.text == null) {
                // A space run changes no line height, but it can push the next run past the width
                // and make it wrap.
                x += run.space;
            } else {
                Vector2 size = run.style.CalcSize(new GUIContent(run.text));
                // Runs are never split. The x > 0 test puts a run wider than the whole width alone
                // at a line start, where it overflows instead of wrapping again onto an empty
                // line.
                if (x > 0 && x + size.x > _width) {
                    y += lineHeight;
                    x = 0;
                    lineHeight = 0;
                }
                GUI.Label(new Rect(x, y, size.x, size.y), run.text, run.style);
                x += size.x;
                if (size.y > lineHeight) {
                    lineHeight = size.y;
                }
            }
        }
    }
}
