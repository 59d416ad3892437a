namespace Telerik.WebControls
{	
	/// <summary>
	/// Determines the position of the image which is located in the top left corner of the RadPanelItem.
	/// </summary>
	public enum RadPanelItemImagePosition
	{
		/// <summary>
		/// left
		/// </summary>
		Left,
		/// <summary>
		/// right
		/// </summary>
		Right
	}

	/// <summary>
	/// Determines the animation type of expanding and collapsing top-level panel items
	/// </summary>
	public enum PanelbarAnimationType
	{		
		/// <summary>
		/// Panel items are instantly expanded or collapsed without any animation.
		/// </summary>
		None,

		/// <summary>
		/// Linear - The animation has a constant velocity
		/// </summary>
		Linear,
		/// <summary>
		/// InQuad - Acceleration from zero velocity
		/// </summary>
		InQuad,
		/// <summary>
		/// OutQuad - Deceleration to zero velocity
		/// </summary>
		OutQuad,
		/// <summary>
		/// InOutQuad - Acceleration until halfway, then deceleration
		/// </summary>
		InOutQuad,
		/// <summary>
		/// InCubic 	- Accelerating from zero velocity
		/// </summary>
		InCubic,
		/// <summary>
		/// OutCubic 	- Decelerating to zero velocity
		/// </summary>
		OutCubic,
		/// <summary>
		/// InOutCubic - Acceleration until halfway, then deceleration
		/// </summary>
		InOutCubic,		
		/// <summary>
		/// InQuart - Accelerating from zero velocity
		/// </summary>
		InQuart,
		/// <summary>
		/// OutQuart - Decelerating to zero velocity
		/// </summary>
		OutQuart,
		/// <summary>
		/// InOutQuart - Acceleration until halfway, then deceleration
		/// </summary>
		InOutQuart,
		/// <summary>
		/// InQuint - Accelerating from zero velocity
		/// </summary>
		InQuint,
		/// <summary>
		/// OutQuint - Decelerating to zero velocity
		/// </summary>
		OutQuint,
		/// <summary>
		/// InOutQuint - Acceleration until halfway, then deceleration
		/// </summary>
		InOutQuint,
		/// <summary>
		/// InSine - Accelerating from zero velocity
		/// </summary>
		InSine,
		/// <summary>
		/// OutSine - Decelerating to zero velocity
		/// </summary>
		OutSine,
		/// <summary>
		/// InOutSine - Acceleration until halfway, then deceleration
		/// </summary>
		InOutSine,
		/// <summary>
		/// InExpo - Accelerating from zero velocity
		/// </summary>
		InExpo,
		/// <summary>
		/// OutExpo - Decelerating to zero velocity
		/// </summary>
		OutExpo,
		/// <summary>
		/// InOutExpo - Acceleration until halfway, then deceleration
		/// </summary>
		InOutExpo,
		/// <summary>
		/// InBack - Accelerate, back up, and then go towards the end
		/// </summary>
		InBack,
		/// <summary>
		/// OutBack - Overshoot the end, and then come back.
		/// </summary>
		OutBack,
		/// <summary>
		/// InOutBack - Accelerate, go past, come back, and then go towards the end.
		/// </summary>
		InOutBack,
		/// <summary>
		/// InBounce - Throws like a ball and bounces up and down 3 times at the end
		/// </summary>
		InBounce,
		/// <summary>
		/// OutBounce - Throws like a ball and bounces up and down 3 times at the start
		/// </summary>
		OutBounce,
		/// <summary>
		/// InOutBounce - Throws like a ball, but in middle rather than at end or start
		/// </summary>
		InOutBounce,
		/// <summary>
		/// InElastic - Like a rubberband till end.
		/// </summary>
		InElastic,
		/// <summary>
		/// OutElastic - Like a rubberband overshooting end.
		/// </summary>
		OutElastic,
		/// <summary>
		/// InOutElastic - Like a rubberband in the middle.
		/// </summary>
		InOutElastic,
	}

	/// <summary>
	/// Determines the number of expanded child items
	/// </summary>
	public enum PanelbarExpandMode
	{
		/// <summary>
		/// Allows multiple items to be expanded
		/// </summary>
		MultipleExpandedItems,

		/// <summary>
		/// Only one item (parent or a child item) can be expanded at a time
		/// </summary>
		SingleExpandedItem,
		
		/// <summary>
		/// Only one single item is expanded and that is one of the child items. 
		/// No scrolling is required to view its content.
		/// </summary>
		FullExpandedItem
	}
}
