using Xunit;

// プログラムは一つずつ起動する（フォーム、設定、データフォルダを共有するため）
[assembly: CollectionBehavior(DisableTestParallelization = true)]
