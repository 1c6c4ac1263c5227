/*
 * Builds a grid of question tiles on a WinForms panel, with one tile per QUESTION row from a
 * dsTest dataset, and recolors those tiles as the test goes on. SetParam must be called first to
 * supply the panel and the layout numbers. Show then creates, for each row, a GroupBox holding a
 * hidden text label and a hidden focus frame, wraps the three in a ResultMapItem and places it by
 * column count. Later calls find tiles by question id to move the focus frame, set bookmark icons
 * and paint answer results. Each item's _style is the shared state that decides which color later
 * calls pick, and a mouse press on a tile is passed on through the single Click event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    /// <summary>
    /// One tile on the map: the text and id taken from its row, plus the three controls ResultMap
    /// created for it; ResultMap reads and writes these public fields directly.
    /// </summary>
    public class ResultMapItem
    {
        public string _text = "";
        /// <summary>
        /// Answer state of the tile; ApplyStyle and ApplySelectColor write it, while GetSelectColor
        /// and SetAnswer read it to choose the next color.
        /// </summary>
        public ResultMapItemStyle _style = ResultMapItemStyle.NoSelect;
        public int _id = 0;
        /// <summary>
        /// True when the source row has a non-null ANSWER_NUM_REMARK; the constructor that takes no
        /// row always sets it false.
        /// </summary>
        public bool _is_remark_exist = false;

        public bool _is_select = false;

        public GroupBox _group_box;                  // сама точка на карте
        public Label _label_focus;                 // рамка, обозначающая фокус
        public Label _label_text;                  // текст вопроса в точке на карте
        //*********************************************************
        public ResultMapItem(dsTest.QUESTIONRow dr, GroupBox group_box, Label label_focus, Label label_text)
        {
            // The tile text is the row's ANSWER_NUM, which IsNext later compares against
            // zero-padded numbers.
            _text = dr.ANSWER_NUM;
            _style = ResultMapItemStyle.NoSelect;
            _id = dr.QUESTION_ID;
            _is_remark_exist = !dr.IsANSWER_NUM_REMARKNull();

            _group_box = group_box;
            _label_focus = label_focus;
            _label_text = label_text;
        }
        public ResultMapItem(string text, ResultMapItemStyle style, int id, GroupBox group_box, Label label_focus, Label label_text)
        {
            _text = text;
            _style = style;
            _id = id;
            _is_remark_exist = false;

            _group_box = group_box;
            _label_focus = label_focus;
            _label_text = label_text;
        }
    }


    public class ResultMap
    {

        public bool _is_show_result = false;                    // было нажата кнопка "Результат"

        private dsTest _ds;

        private Color _color_select = Color.RoyalBlue;
        private Color _color_no_answer = Color.Silver;
        /// <summary>
        /// The first ARGB component is alpha, so 35 out of 255 makes this fill mostly transparent
        /// over the panel.
        /// </summary>
        private Color _color_wrong_yellow = Color.FromArgb(35, 119, 228, 97);
        private Color _color_right = Color.LawnGreen;
        private Color _color_right_gray = Color.YellowGreen;
        private Color _color_wrong = Color.Red;
        private Color _color_wrong_gray = Color.OrangeRed;
        /// <summary>
        /// One font instance shared by every tile and text label; RefreshContext assigns it again.
        /// </summary>
        private Font _font = new Font("Arial Narrow", 8.25f);

        private Panel _parent_panel;

        /// <summary>
        /// Set by SetParam; ArrangeItems later recomputes _item_width and _width from the panel
        /// width.
        /// </summary>
        private int _start_left, _columns, _start_top, _item_height, _item_width, _delta_width, _width;
        /// <summary>
        /// Null until the first Show, so Clear, Clear2, ArrangeItems and the lookups need Show to
        /// have run first.
        /// </summary>
        private List<ResultMapItem> _items;

        private int _last_index = -1;
        private ResultMapItem _focus_item;
        /// <summary>
        /// Starts at 0 and is compared by IsFocusChanged to decide whether the selection color must
        /// be repainted.
        /// </summary>
        private int _focus_id;

        private OSVersion _os_version = OSVersion.X64;

        private int _counter = 0;
        private int _total = 0;

        /// <summary>
        /// Attached to each tile's MouseDown in Show, so it fires on any mouse button press, with
        /// the GroupBox as sender and MouseEventArgs as e.
        /// </summary>
        protected void Item_Click(object sender, System.EventArgs e)
        {
            if (Click != null)
            {
                Click(sender, e);
            }
        }

        /// <summary>
        /// The sender's Tag holds the QUESTIONRow, which lets a handler recover the question.
        /// </summary>
        public event EventHandler Click;
        //*********************************************************
        public ResultMap(dsTest ds)
        {
            _ds = ds;
        }

        //*********************************************************
        private void ArrangeItems()
        {
            // Splits the panel width among the columns after the side margins and the gaps.
            // Example: panel 500, start_left 10, 4 columns, gap 6 gives (500 - 20 - 18) / 4 = 115
            // with integer division, and _width = 10 + 460 + 18 = 488.
            _item_width = (_parent_panel.Width - 2 * _start_left - (_columns - 1) * _delta_width) / _columns;

            _width = _start_left + _columns * _item_width + (_columns - 1) * _delta_width;

            foreach (ResultMapItem item in _items)
            {
                // The list position fixes the cell: row i / _columns and column i % _columns.
                // Example: i = 5 with 4 columns gives row 1, column 1, so Top = start_top +
                // item_height and Left = start_left + item_width + delta.
                int i = _items.IndexOf(item);

                item._group_box.Height = _item_height;
                item._group_box.Top = _start_top + _item_height * (i / _columns);
                item._group_box.Left = _start_left + (_item_width + _delta_width) * (i % _columns);
                item._group_box.Width = _item_width;

                // The focus frame sits 3 px up and left of the tile and is 6 px wider, so it shows
                // as a border around it.
                item._label_focus.Top = -3;
                item._label_focus.Left = -3;
                item._label_focus.Width = item._group_box.Width + 6;
                item._label_focus.Height = item._group_box.Height;

                // Pins the text label to the bottom 20 px of the tile.
                item._label_text.Top = item._group_box.Height - 20;
                item._label_text.Left = 0;
                item._label_text.Width = item._group_box.Width;
            }
        }

        //*********************************************************
        public void SetParam(Panel parent_panel, int start_top, int start_left, int width, int item_width, int item_height, int delta_width, int delta_height)
        {
            // Must run before Show, because Show reads _parent_panel and every layout field.
            _parent_panel = parent_panel;

            _start_left = start_left;
            _start_top = start_top;
            _item_width = item_width;
            _item_height = item_height;
            _delta_width = delta_width;
            // The column count is taken from the delta_height argument. Rows sit exactly
            // _item_height apart, with no vertical gap.
            _columns = delta_height;
            _width = width;
        }

        //*********************************************************
        public void Clear()
        {
            // Walks backwards so that RemoveAt does not shift the indices still to be visited; it
            // detaches each tile's controls from the panel and empties the list.
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                _parent_panel.Controls.Remove(_items[i]._group_box);
                _parent_panel.Controls.Remove(_items[i]._label_focus);
                _parent_panel.Controls.Remove(_items[i]._label_text);

                _items.RemoveAt(i);
            }
        }
        
        //*********************************************************
        public void Clear2()
        {
            // Keeps the first N tiles, where N is the number of QUESTION rows with ANSWER_ID = 0,
            // recounted on every pass, and removes the rest. Example: 30 tiles and 20 such rows
            // removes indices 29 down to 20.
            for (int i = _items.Count - 1; i >= _ds.QUESTION.Select("ANSWER_ID=0").Length; i--)
            {
                _parent_panel.Controls.Remove(_items[i]._group_box);
                _parent_panel.Controls.Remove(_items[i]._label_focus);
                _parent_panel.Controls.Remove(_items[i]._label_text);

                _items.RemoveAt(i);
            }
        }

        //*********************************************************
        public void SetFocus(int chapter_id, int question_id, bool is_select)
        {
            // With is_select false it only hides the current item's frame and keeps _focus_item
            // set.
            if (is_select == false)
            {
                if (_focus_item != null)
                {
                    _focus_item._label_focus.Visible = false;
                }
            }
            else
            {
                ResultMapItem item = FindItem(question_id);

                if (item != null)
                {
                    // Here is_select is true, so this is just question_id != _focus_id; the color
                    // is repainted only when focus moves to another id, while the frame is shown
                    // every time.
                    if (IsFocusChanged(question_id, is_select) == true)
                    {
                        _focus_id = item._id;
                        _focus_item = item;

                        // Paints the select color unless the tile has a no-answer style, which
                        // stays silver; it then resets _style to NoSelect, so a later repaint of
                        // the same tile uses the select color.
                        ApplySelectColor(item, is_select);
                    }

                    item._label_focus.Visible = true;
                    // Reparenting into the tile and calling BringToFront puts the frame above the
                    // tile's text label.
                    item._label_focus.Parent = item._group_box;
                    item._label_focus.BringToFront();
                }
            }
        }

        //*********************************************************
        private ResultMapItem FindItem(int question_id)
        {
            // Linear search that returns the first item with a matching id, or null if there is
            // none.
            foreach (ResultMapItem item in _items)
            {
                if (item._id == question_id)
                {
                    return item;
                }
            }

            return null;
        }

        //*********************************************************
        private bool IsFocusChanged(int question_id, bool is_select)
        {
            // Returns true whenever is_select is false, whatever the id.
            if (is_select == false || question_id != _focus_id)
            {
                return true;
            }

            return false;
        }

        //*********************************************************
        public void SetBookmark(int question_id, bool is_bookmark)
        {
            // Does nothing when no tile has this id.
            ResultMapItem item = FindItem(question_id);

            if (item != null)
            {
                if (is_bookmark == false)
                    item._group_box.BackgroundImage = Properties.Resources.NoBookmarkIcon;
                else
                    item._group_box.BackgroundImage = Properties.Resources.BookmarkIcon;
            }
        }

        //*********************************************************
        private void ApplySelectColor(ResultMapItem item, bool is_select)
        {
            if (item != null)
            {
                item._group_box.BackColor = GetSelectColor(item, is_select);
                item._style = ResultMapItemStyle.NoSelect;
            }
        }

        //*********************************************************
        private Color GetSelectColor(ResultMapItem item, bool is_select)
        {
            // AllNoAnswer and NoAnswer always give silver; any other style gives RoyalBlue when
            // selected and LawnGreen when not.
            if (item._style == ResultMapItemStyle.AllNoAnswer || item._style == ResultMapItemStyle.NoAnswer)
            {
                return _color_no_answer;
            }
            else
            {
                if (is_select == true)
                {
                    return _color_select;
                }
                else
                {
                    return _color_right;
                }
            }
        }

        //*********************************************************
        private void ApplyStyle(ResultMapItem item, ResultMapItemStyle style, bool keep_style)
        {
            if (item != null)
            {
                item._group_box.BackColor = GetStyleColor(style);

                // With keep_style true the tile is only repainted and _style is not recorded;
                // every shown caller passes false.
                if (keep_style == false)
                {
                    item._style = style;
                }

            }
        }

        //*********************************************************
        private Color GetStyleColor(ResultMapItemStyle style)
        {
            // NoSelect, NoAnswer, AllNoAnswer and any other style not listed fall through to the
            // select color.
            switch (style)
            {
                case ResultMapItemStyle.Right:
                    {
                        return _color_right;
                    }
                case ResultMapItemStyle.RightGray:
                    {
                        return _color_right_gray;
                    }
                case ResultMapItemStyle.WrongYellow:
                    {
                        return _color_wrong_yellow;
                    }
                case ResultMapItemStyle.Wrong:
                    {
                        return _color_wrong;
                    }
                case ResultMapItemStyle.WrongGray:
                    {
                        return _color_wrong_gray;
                    }

            }

            return _color_select;
        }

        //*********************************************************
        public void RefreshContext()
        {
            // Assigns the shared font again to every tile and text label.
            foreach (ResultMapItem item in _items)
            {
                item._group_box.Font = _font;
                item._label_text.Font = _font;
            }
        }

        //*********************************************************
        public void Refresh(bool is_show_result, bool is_exam)
        {
            _last_index = -1;

            // When results are hidden, each tile loses its image and labels and ends with style
            // NoSelect. Because ApplyStyle runs last with NoSelect, its final color is the select
            // color.
            if (is_show_result == false)  // покажем только номера вопросов, без ответов
            {
                _is_show_result = false;

                foreach (ResultMapItem item in _items)
                {
                    item._group_box.BackColor = GetSelectColor(item, is_exam);

                    item._group_box.BackgroundImage = null;

                    item._label_focus.Visible = false;
                    item._label_text.Visible = false;

                    _focus_item = null;

                    ApplyStyle(item, ResultMapItemStyle.NoSelect, false);
                }
            }
            else
            {
                // Showing results only sets the flag; tile colors come from later SetAnswer or
                // SetAnswerExam calls.
                _is_show_result = true;
            }
        }

        //*********************************************************
        public void RefreshSize()
        {
            // Re-lays out the existing tiles, for example after the parent panel is resized.
            ArrangeItems();
        }
        
        //*********************************************************
        public void Show(int chapter_id, dsTest.QUESTIONRow[] data, bool is_exam, bool is_show_result)
        {
            // Needs SetParam first; a _columns of 0 makes i / _columns throw DivideByZeroException
            // as soon as data holds a row.
            _focus_item = null;

            _is_show_result = is_show_result;

            // On the first call _items is still null, so there is nothing to remove.
            if (_items != null)
            {
                Clear();
            }

            {
                _items = new List<ResultMapItem>();

                ResultMapItem item;

                System.Windows.Forms.GroupBox group_box;
                System.Windows.Forms.Label label_focus, label_text;

                for (int i = 0; i < data.Length; i++)
                {
                    // point label
                    group_box = new GroupBox();

                    _parent_panel.Controls.Add(group_box);

                    group_box.BackColor = _color_no_answer;
                    group_box.Height = _item_height;
                    group_box.Top = _start_top + _item_height * (i / _columns);
                    group_box.Left = _start_left + (_item_width + _delta_width) * (i % _columns);
                    group_box.Width = _item_width;
                    group_box.ForeColor = Color.White;
                    group_box.Font = _font;
                    
                    if (i >= 9)
                        group_box.Text = data[i].ANSWER_ID >= 9 ? data[i].ANSWER_NUM : data[i].ANSWER_NUM;
                    else
                        group_box.Text = data[i].ANSWER_ID >= 9 ? data[i].ANSWER_NUM : data[i].ANSWER_NUM;

                    group_box.BackgroundImage = null;

                    // The row is stored in Tag on the tile and on both labels so click handlers
                    // can read the question.
                    group_box.Tag = data[i];

                    // The labels are passed as null and assigned once they are built below.
                    item = new ResultMapItem(data[i], group_box, null, null);

                    item._group_box.MouseDown += new MouseEventHandler(Item_Click);

                    // текст вопроса в точке на карте
                    label_text = new Label();

                    // Added as a child of the group box, so its coordinates are relative to the
                    // tile.
                    group_box.Controls.Add(label_text);

                    label_text.BackColor = Color.Transparent;
                    label_text.Height = 20;
                    label_text.Top = _item_height - 20;
                    label_text.Left = 0;
                    label_text.Width = group_box.Width;
                    label_text.Tag = data[i];
                    label_text.Visible = false;
                    label_text.TextAlign = ContentAlignment.MiddleCenter;
                    label_text.ForeColor = Color.Black;
                    label_text.Font = _font;

                    item._label_text = label_text;

                    // focus
                    label_focus = new Label();

                    group_box.Controls.Add(label_focus);

                    label_focus.BackColor = Color.YellowGreen;
                    label_focus.Top = -3;
                    label_focus.Left = -3;
                    label_focus.Width = group_box.Width + 6;
                    label_focus.Height = group_box.Height;
                    label_focus.Tag = data[i];
                    label_focus.Visible = false;

                    item._label_focus = label_focus;

                    _items.Add(item);

                    if (is_show_result == false)
                    {
                        group_box.BackColor = _color_no_answer;
                    }
                    else
                    {
                        // The color is chosen while _style is still NoSelect from the constructor,
                        // giving RoyalBlue in exam mode and LawnGreen otherwise; the no-answer
                        // style is set only afterwards.
                        group_box.BackColor = GetSelectColor(item, is_exam);
                        // Rows with ANSWER_ID 0 become AllNoAnswer, all others NoAnswer, and
                        // GetSelectColor later paints both silver.
                        item._style = data[i].ANSWER_ID == 0 ? ResultMapItemStyle.AllNoAnswer : ResultMapItemStyle.NoAnswer;

                        // A non-empty ANSWER_TEXT_HINT shows the bookmark icon, an empty one shows
                        // the no-bookmark icon, and null leaves no image.
                        if (data[i].IsANSWER_TEXT_HINTNull() == false)
                        {
                            if (data[i].ANSWER_TEXT_HINT != "")
                                group_box.BackgroundImage = Properties.Resources.BookmarkIcon;
                            else
                                group_box.BackgroundImage = Properties.Resources.NoBookmarkIcon;
                        }
                    }
                }
            }
        }

        //*********************************************************
        public void SetAnswer(int chapter_id, int question_id, int right_answer_id, int answer_id)
        {
            // When right and given answers match, a tile still marked NoAnswer becomes Right and
            // any other becomes RightGray, then the loop stops. When they differ it becomes
            // WrongYellow or WrongGray by the same test and the loop goes on to any further tiles
            // with this id. Since ApplyStyle records the new style, a second call on a tile that
            // is now Right yields RightGray or WrongGray.
            foreach (ResultMapItem item in _items)
            {
                if (item._id == question_id)
                {
                    if (right_answer_id == answer_id)
                    {
                        ApplyStyle(item, item._style != ResultMapItemStyle.NoAnswer ? ResultMapItemStyle.RightGray : ResultMapItemStyle.Right, false);
                        break;
                    }
                    else if (item._style == ResultMapItemStyle.NoAnswer)
                        ApplyStyle(item, ResultMapItemStyle.WrongYellow, false);
                    else
                        ApplyStyle(item, ResultMapItemStyle.WrongGray, false);
                }
            }
        }

        //*********************************************************
        public void SetAnswerExam(int question_id, int right_answer_id, int answer_id)
        {
            // A given answer of 0 marks the tile AllNoAnswer, which GetStyleColor paints with the
            // select color. Only the first tile with the id is changed.
            foreach (ResultMapItem item in _items)
            {
                if (item._id == question_id)
                {
                    if (answer_id != 0)
                    {
                        ApplyStyle(item, GetExamStyle(right_answer_id, answer_id, question_id), false);
                    }
                    else
                    {
                        ApplyStyle(item, ResultMapItemStyle.AllNoAnswer, false);
                    }

                    break;
                }
            }
        }
        //*********************************************************
        private ResultMapItemStyle GetExamStyle(decimal right_answer_id, decimal answer_id, decimal question_id)
        {
            DataRow[] question_rows = _ds.QUESTION.Select("QUESTION_ID=" + question_id.ToString());
            // Child rows come through the relation named QUESTION_QUESTION; both loops below start
            // at index 1 and skip the first child row.
            DataRow[] answer_rows = question_rows[0].GetChildRows("QUESTION_QUESTION");

            // With more than one child row, ANSWER_TYPE_ID 1 gives Right. Otherwise the result is
            // WrongYellow if answer_id matches a child after the first, and WrongGray if not. With
            // one child row or none the result is Right.
            if (right_answer_id == answer_id)     // правильный ответ - реакция на введенный ответ
            {
                if (answer_rows.Length > 1)
                {
                    // одиночный выбор
                    if (Convert.ToInt32(question_rows[0]["ANSWER_TYPE_ID"].ToString()) == 1)
                        return ResultMapItemStyle.Right;

                    for (int i = 1; i < answer_rows.Length; i++)
                    {
                        if (Convert.ToInt64(answer_rows[i]["ANSWER_ID"].ToString()) == answer_id)
                            return ResultMapItemStyle.WrongYellow;
                    }

                    return ResultMapItemStyle.WrongGray;
                }
                else
                {
                    return ResultMapItemStyle.Right;
                }
            }
            else  // ответ дан не правильно
            {
                // At least one MESSAGE row with MESSAGE_ID 110 must exist, or indexing [0] throws.
                DataRow[] message_rows = _ds.MESSAGE.Select("MESSAGE_ID=110");

                if (message_rows[0]["ENABLED"].ToString() == "Y")
                {
                    for (int i = 1; i < answer_rows.Length; i++)
                    {
                        if (Convert.ToInt64(answer_rows[i]["ANSWER_ID"].ToString()) == answer_id)
                        {
                            return ResultMapItemStyle.Wrong;
                        }
                    }
                }

                return ResultMapItemStyle.Wrong;
            }
        }

        //*********************************************************
        public bool IsNext(string num)
        {
            // int.Parse throws FormatException on text that is not a number.
            int nm = int.Parse(num);

            for (int i = 1; i <= _items.Count; i++)
            {
                // Compares the tile at 1-based position i with nm + i, zero-padded below 10, and
                // skips tiles painted the select color. Example: nm 2 and i 3 check whether
                // _items[2] reads "05".
                if (_items[i - 1]._text == ((nm + i) < 10 ? "0" + (nm + i).ToString() : (nm + i).ToString()) && _items[i - 1]._group_box.BackColor != _color_select)
                {
                    return true;
                }
            }

            return false;
        }

        //*********************************************************
        public bool IsFirstNoSelect(string num)
        {
            // Returns true if any of the first nm - 1 tiles is not painted the select color.
            // Example: "4" checks indices 0 to 2, and nm greater than Count + 1 throws
            // ArgumentOutOfRangeException.
            int nm = int.Parse(num);

            for (int i = 1; i < nm; i++)
            {
                if (_items[i - 1]._group_box.BackColor != _color_select)
                {
                    return true;
                }
            }

            return false;
        }
        
        //********************************************************
        public bool IsEnable(int question_id)
        {
            // Compares the id against the count of rows with a non-zero ANSWER_ID. Example: with
            // 12 such rows, id 13 returns false and id 12 returns true.
            if (question_id > _ds.QUESTION.Select("ANSWER_ID<>0").Length)
            {
                return false;
            }

            return true;
        }
    }
}
