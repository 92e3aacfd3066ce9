namespace config {
	// 回想イメージの種類 (MemImg.type)
	public enum memImgType {
	}

	// 回想シーンの種類 (MemSceneData.type)
	public enum memSceneType {
	}
}
