/*
 * Holds the shared lookup keys for the player's native events and status reports. The two integers
 * identify the upload and download status events. The strings are keys into the string-to-string
 * dictionary that TXLivePlayer builds for each native event. Because every value in that
 * dictionary arrives as text, the format noted beside each key tells the reader how to parse it,
 * not what type is stored.
 */
namespace ManageLiteAV
{
	public class Common {
		/// <summary>
		/// Both event keys are plain static fields, so every player instance shares these values.
		/// </summary>
		public static int TXE_STATUS_UPLOAD_EVENT       = 200001; /**< Push事件的key，用于标识上行的推流情况，需要配合TXLivePusher中上行事件回调使用 */
		public static int TXE_STATUS_DOWNLOAD_EVENT     = 200002; /**< 拉流事件的key，用于标识下载情况，需要配合TXLivePlayer中下行事件回调使用 */

		/// <summary>
		/// These keys name the statistics carried by a status event's parameter dictionary.
		/// </summary>
		public static string NET_STATUS_CPU_USAGE   = "CPU_USAGE"; /**< CPU使用率，格式：%d */
		public static string NET_STATUS_CPU_USAGE_D = "CPU_USAGE_DEVICE"; /**< 整机CPU使用率，格式：%d */
		public static string NET_STATUS_VIDEO_BITRATE = "VIDEO_BITRATE";/**< 视频码率(Kbps)，格式：%u */
		public static string NET_STATUS_AUDIO_BITRATE = "AUDIO_BITRATE"; /**< 音频码率(Kbps)，格式：%u */
		public static string NET_STATUS_VIDEO_FPS     = "VIDEO_FPS"; /**< 视频帧率, 格式：%u */
		public static string NET_STATUS_VIDEO_GOP     = "VIDEO_GOP"; /**< 关键帧间隔，视频GOP大小，格式：%d */
		public static string NET_STATUS_NET_SPEED     = "NET_SPEED"; /**< 给播放器传输音视频数据时的网络速度(Kbps)，格式：%u */
		public static string NET_STATUS_NET_JITTER    = "NET_JITTER";/**< 网络抖动：抖动缓冲的大小，格式：%d */
		/// <summary>
		/// Cache sizes are counted in packets, so a reported value of 398 is roughly two seconds of
		/// buffered media.
		/// </summary>
		public static string NET_STATUS_CACHE_SIZE    = "CACHE_SIZE"; /**< 缓冲区大小，单位：包(199 包 ≈ 1 秒)，格式：%d */
		public static string NET_STATUS_DROP_SIZE     = "DROP_SIZE"; /**< 丢包计数, 单位：包，格式：%d */
		public static string NET_STATUS_VIDEO_WIDTH    = "VIDEO_WIDTH"; /**< 视频画面宽度, 格式：%d */
		public static string NET_STATUS_VIDEO_HEIGHT    = "VIDEO_HEIGHT"; /**< 视频画面高度, 格式：%d */
		public static string NET_STATUS_SERVER_IP    = "SERVER_IP"; /**< 视频播放地址的IP, 格式：%s */
		public static string NET_STATUS_CODEC_CACHE   = "CODEC_CACHE"; /**< 解码器参数，音视频同步状态, 格式：%d */
		public static string NET_STATUS_CODEC_DROP_CNT   = "CODEC_DROP_CNT"; /**< 解码器参数，缓存包大小, 格式：%d */
		public static string NET_STATUS_SET_VIDEO_BITRATE   = "SET_VIDEO_BITRATE"; /**< 设置视频码率(Kbps)，格式：%u*/

		//事件参数
		public static string EVT_MSG = "EVT_MSG";               /**< 获取数据字典中的消息，格式：char* */
		/// <summary>
		/// The timestamp arrives as a decimal string and must be parsed into a 64-bit unsigned
		/// value before two events' times can be subtracted.
		/// </summary>
		public static string EVT_TIME = "EVT_TIME";             /**< SDK内部产生该事件时所对应的毫秒时间戳，利用该字段可以精确定位两个事件的时间间隔，格式：uint64_t */
		public static string EVT_PARAM1 = "EVT_PARAM1";         /**< 除以上的预留字段之外，每个事件都会有2个基础参数， PARAM1格式：%d */
		public static string EVT_PARAM2 = "EVT_PARAM2";         /**< 除以上的预留字段之外，每个事件都会有2个基础参数， PARAM2格式：%d */
		public static string EVT_PLAY_PROGRESS = "EVT_PLAY_PROGRESS"; /**< 当前播放时间点，格式：uint32_t */
		public static string EVT_PLAY_DURATION = "EVT_PLAY_DURATION"; /**< 总播放时长，格式：uint32_t */
		/// <summary>
		/// Unlike its neighbours, this key's string has no EVT_ prefix, so lookups should use the
		/// field rather than a name derived from the field.
		/// </summary>
		public static string EVT_PLAYABLE_DURATION = "PLAYABLE_DURATION"; /**<可播放时长， 格式：double*/
		public static string EVT_REPORT_TOKEN = "EVT_REPORT_TOKEN"; ///< 该地址播放需要上报上来的token ，格式：char *
		/// <summary>
		/// A stream id is looked up by this key in the same parameter dictionary as the event keys.
		/// </summary>
		public static string STREAM_ID = "STREAM_ID";         /**< 推流地址中的streamid ，格式：char */
	}
}
