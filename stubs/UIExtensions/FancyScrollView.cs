// Replacement for the Unity UI Extensions scroll view classes that the examples call, written
// from those callers: a view shows its data through copies of a cell, one for each item near the
// scroll position, and a position controller moves that position.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class FancyScrollViewNullContext
    {
    }

    public class FancyScrollViewCell<TData, TContext> : MonoBehaviour where TContext : class
    {
        public int DataIndex;
        protected TContext context;

        public void SetContext(TContext context) => this.context = context;

        public virtual void UpdateContent(TData itemData)
        {
        }
    }

    public class FancyScrollViewCell<TData> : FancyScrollViewCell<TData, FancyScrollViewNullContext>
    {
    }

    public class FancyScrollView<TData, TContext> : MonoBehaviour where TContext : class
    {
        /// <summary>
        /// The cell copied for each shown item, and how many items are shown on each side of the
        /// position.
        /// </summary>
        [SerializeField]
        protected GameObject cellBase;
        [SerializeField]
        protected int cellsAround = 2;
        [SerializeField]
        protected float cellInterval = 1;
        protected List<TData> cellData = new List<TData>();
        protected TContext context;
        readonly List<FancyScrollViewCell<TData, TContext>> cells = new List<FancyScrollViewCell<TData, TContext>>();
        float currentPosition;

        protected virtual void Awake()
        {
            cellBase.SetActive(false);
        }

        protected void UpdateContents() => UpdatePosition(currentPosition);

        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            int center = (int)Math.Round(position);
            int shown = 0;
            for (int i = Math.Max(0, center - cellsAround); i < cellData.Count && i <= center + cellsAround; i++, shown++)
            {
                if (shown == cells.Count)
                    cells.Add(Instantiate(cellBase, cellBase.transform.parent).GetComponent<FancyScrollViewCell<TData, TContext>>());
                var cell = cells[shown];
                cell.gameObject.SetActive(true);
                cell.SetContext(context);
                cell.DataIndex = i;
                cell.transform.localPosition = new Vector3((i - position) * cellInterval, 0, 0);
                cell.UpdateContent(cellData[i]);
            }
            for (; shown < cells.Count; shown++) cells[shown].gameObject.SetActive(false);
        }
    }

    public class FancyScrollView<TData> : FancyScrollView<TData, FancyScrollViewNullContext>
    {
    }

    public class ScrollPositionController : MonoBehaviour
    {
        public UnityEvent<float> OnUpdatePosition = new UnityEvent<float>();
        int dataCount;

        public void SetDataCount(int dataCount) => this.dataCount = dataCount;

        /// <summary>
        /// Moves to position, kept between the first and the last item.
        /// </summary>
        public void ScrollTo(float position)
        {
            OnUpdatePosition.Invoke(Math.Clamp(position, 0, Math.Max(0, dataCount - 1)));
        }
    }
}
