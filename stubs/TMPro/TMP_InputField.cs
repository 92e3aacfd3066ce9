// Stand-in for TextMesh Pro's input field (TMPro): keeps its settings and text and calls its events; a stand-in-only SimulateEndEdit plays a user typing and ending the edit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_text = "";
        private RectTransform m_textViewport;
        private TMP_Text m_textComponent;
        private int m_characterLimit;
        private bool m_richText = true;
        private OnChangeEvent m_onValueChanged = new OnChangeEvent();
        private SelectionEvent m_onSelect = new SelectionEvent();
        private SubmitEvent m_onEndEdit = new SubmitEvent();
        private SelectionEvent m_onDeselect = new SelectionEvent();

        // Setting the text cuts it to characterLimit (when above 0), shows it in textComponent
        // and calls onValueChanged.
        public string text
        {
            get { return m_text; }
            set
            {
                string v = value ?? "";
                if (m_characterLimit > 0 && v.Length > m_characterLimit)
                {
                    v = v.Substring(0, m_characterLimit);
                }
                m_text = v;
                if (m_textComponent != null)
                {
                    m_textComponent.text = v;
                }
                m_onValueChanged.Invoke(v);
            }
        }

        public RectTransform textViewport
        {
            get { return m_textViewport; }
            set { m_textViewport = value; }
        }

        public TMP_Text textComponent
        {
            get { return m_textComponent; }
            set { m_textComponent = value; }
        }

        public int characterLimit
        {
            get { return m_characterLimit; }
            set { m_characterLimit = value; }
        }

        public bool richText
        {
            get { return m_richText; }
            set { m_richText = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_onValueChanged; }
        }

        public SelectionEvent onSelect
        {
            get { return m_onSelect; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_onEndEdit; }
        }

        public SelectionEvent onDeselect
        {
            get { return m_onDeselect; }
        }

        // Gives the field the focus: calls onSelect with the current text.
        public void Select()
        {
            m_onSelect.Invoke(m_text);
        }

        // Stand-in only: the user types `typed` (replacing the text, cut to characterLimit) and
        // ends the edit: onValueChanged, then onEndEdit, then onDeselect are called with the
        // text. The field must be active, as a user can only type into a visible field.
        public void SimulateEndEdit(string typed)
        {
            if (gameObject == null || !gameObject.activeInHierarchy || !enabled)
            {
                throw new InvalidOperationException("SimulateEndEdit: the input field is not active");
            }
            text = typed;
            m_onEndEdit.Invoke(m_text);
            m_onDeselect.Invoke(m_text);
        }
    }
}
