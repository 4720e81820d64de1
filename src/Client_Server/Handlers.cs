/*
 * Declares six delegate types, each taking (object sender, EventArgs e), so a method of that shape
 * fits any of them and none carries extra data.
 */
using System;

// ネットワーク卓が受け取ったものを知らせる。sender は受け取ったもの(開始の合図では卓)
public delegate void PlayerChangedHandler(object sender, EventArgs e);
public delegate void RoundChangedHandler(object sender, EventArgs e);
public delegate void TileChangedHandler(object sender, EventArgs e);
public delegate void NotifyHandler(object sender, EventArgs e);
public delegate void StateChangedHandler(object sender, EventArgs e);
public delegate void ValueChangedHandler(object sender, EventArgs e);
